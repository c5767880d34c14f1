#pragma warning disable CS0108,CS0109,CS0114,CS0105,CS1591,CS1594,CS1027,CS0082,CS1029,CS1612,CS1734,CS1721,CS1723,CS0079,CS1064,CS1066,CS1573,CS1658,CS1570,CS1572,CS0067,CS0169,CS1574,CS1711,CS1717,CS0162,CS1584,CS1587,CS1584,CS1581,CS1580
namespace LayerPairsViolation_intf
{
    /// <summary>
    /// InterfaceIsIUnknown gives the interface a plain IUnknown vtable, so COM clients cannot
    /// late-bind to it by name through IDispatch. GuidAttribute pins its IID, and ComVisible
    /// exposes it whatever the assembly default is. COM interop lays out the members declared in
    /// this interface in source order, after QueryInterface, AddRef and Release. Inserting,
    /// removing or reordering any member therefore shifts the slot of every later one, and a native
    /// caller built against the old layout would call the wrong method. Changing the GUID string
    /// means the old IID no longer names this interface.
    /// </summary>
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("d460e4be-1d4c-58ef-aa24-da8e6ad59635")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IViaLayerPairsViolationImplementation: global::LayerPairsViolation_intf.ILayerPairsViolationImplementation
    {
        /// <summary>
        /// As the first declared member, this sits at vtable index 3, because indexes 0 to 2 belong
        /// to IUnknown; SetNativeWrapper is at 4 and GetOrCreateManagedWrapper at 5. None of the
        /// methods here has PreserveSig, so each is exported as an HRESULT-returning function with
        /// its managed return as an [out, retval] argument. A managed exception thrown by an
        /// implementation reaches a native caller as a failure HRESULT. The IntPtr is a bare
        /// pointer-sized integer: no AddRef, Release or copy happens, so whoever owns what it
        /// points to manages its lifetime.
        /// </summary>
        global::System.IntPtr GetOrCreateNativeWrapper();
        
        /// <summary>
        /// Takes the same IntPtr type the getter returns: 8 bytes in a 64-bit process, 4 in a
        /// 32-bit one. A value read with GetOrCreateNativeWrapper can therefore be written back
        /// unchanged, and nothing in the signature checks that the pointer is valid.
        /// </summary>
        void SetNativeWrapper(
                    global::System.IntPtr argValue);
        
        /// <summary>
        /// UnmanagedType.Interface on a System.Object return behaves like IUnknown, so a native
        /// caller receives an IUnknown pointer that it must Release. A managed caller of a native
        /// implementation receives a runtime callable wrapper instead, or the original managed
        /// object when the pointer came from managed code. A null reference and a null pointer map
        /// onto each other.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        /// <summary>
        /// The object goes in as an IUnknown pointer, and InAttribute marks it as input only. If
        /// the callee rebinds its parameter, nothing is copied back, but changes made through the
        /// pointer reach the same object the caller holds.
        /// </summary>
        void SetManagedWrapper(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            object argValue);
        
        /// <summary>
        /// The bool is marshaled as a single byte (UnmanagedType.I1) instead of the two-byte
        /// VARIANT_BOOL that COM interface methods use by default. On the native side 0 reads as
        /// false and any nonzero byte, such as 1 or 0xFF, reads as true. A native declaration that
        /// passes a 2- or 4-byte boolean does not match this slot's signature. The bool parameters
        /// and returns further down carry the same I1 marshaling.
        /// </summary>
        void DoDispose(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDestroyNativeWrapper);
        
        /// <summary>
        /// The returned IContainedObjectImplementation pointer refers to a shared object, not a
        /// copy, and the signature allows null, so test it before use. Replicate returns the same
        /// interface type and CopyTo accepts it, so either object can be handed to CopyTo.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        /// <summary>
        /// vQuadTreeNode travels as an opaque IntPtr in both directions, and neither accessor
        /// converts it or counts references to it. A value passed to SetProperty_vQuadTreeNode is
        /// meaningful only if it came from the structure that owns such nodes. The interface
        /// transfers no ownership either way.
        /// </summary>
        global::System.IntPtr GetProperty_vQuadTreeNode();
        
        void SetProperty_vQuadTreeNode(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::System.IntPtr argValue);
        
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation take the same TCopyMode argument but
        /// return different types: IContainedObjectImplementation here, IPrimitiveImplementation
        /// there. Neither C# nor COM can overload on return type alone, so the two appear as
        /// separately named slots. Under COM rules the returned pointer is a reference the native
        /// caller owns and must release.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(
                    global::RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// Only the interface pointer for argP is marshaled, and it is marked In. The object behind
        /// it belongs to the caller, so whatever CopyTo does to it is visible afterwards without
        /// any copy-back step. TCopyMode is passed by value, the same type Replicate and PushState
        /// take.
        /// </summary>
        void CopyTo(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState are separate slots with no return
        /// values. The only way they can report an imbalance is a failure HRESULT. Any pairing rule
        /// between pushes and pops is agreed between implementer and caller; these declarations do
        /// not enforce it. BeginModify and CancelModify also take bool flags named argDoPushState
        /// and argDoPopState.
        /// </summary>
        void PushSelfOnly();
        
        void PushState(
                    global::RT_PCB.TCopyMode argCopyMode);
        
        void PopState();
        
        void ClearLastState();
        
        /// <summary>
        /// The four edges come back through ref ints, which marshal as int pointers the callee may
        /// write through. In C# each variable must be definitely assigned before the call, for
        /// example int lx = 0, ly = 0, hx = 0, hy = 0; GetState_BoundingRectangle(ref lx, ref ly,
        /// ref hx, ref hy). The order is low X, low Y, high X, high Y. All four are int, so a
        /// swapped call still compiles; keep the same order in native and managed declarations.
        /// Get_BoundingRectangle returns the rectangle as a single TCoordRectWrapper value instead.
        /// </summary>
        void GetState_BoundingRectangle(
                    ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        /// <summary>
        /// InitAfterCreation is overloaded, which COM has no notion of. Each overload gets its own
        /// slot, and a type library exported from this assembly decorates the later one's name
        /// (InitAfterCreation_2). Native callers therefore select by slot and managed callers by
        /// argument list. Init and InitAfterCreation_IViolationImplementation are further,
        /// differently named entry points, and the declarations do not say which runs first.
        /// </summary>
        void InitAfterCreation();
        
        /// <summary>
        /// The IPCBDM_Primitive argument has the same interface type that GetProperty_DMPrimitive
        /// returns and Init accepts. A null reference arrives as a null pointer, which the
        /// signature does not exclude.
        /// </summary>
        void InitAfterCreation(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        /// <summary>
        /// The owner board is typed as IPrimitiveImplementation, the same broad interface used here
        /// for pad owners, connected primitives, rules and the two violation primitives. The
        /// compiler cannot catch one kind passed where another is meant; the method name is the
        /// only guard.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        
        void SetInstance_OwnerBoard(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// System.Guid is a 16-byte value type, returned here by value. SetGuid receives its own
        /// copy, so the caller's Guid variable is not altered by the call. ResetGuids is a
        /// separate, argument-free slot.
        /// </summary>
        global::System.Guid GetGuid();
        
        void SetGuid(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::System.Guid argGuid);
        
        /// <summary>
        /// The three bit-field setters differ in width: SetBitField1 and SetBitField3 take a 16-bit
        /// ushort (0 to 65535), SetBitField2 an 8-bit byte (0 to 255). A mask such as 0x0100 (256)
        /// fits fields 1 and 3. For field 2, C# needs an explicit (byte) cast that truncates it to
        /// 0, so any bit above the low eight is lost. The matching getters are GetBitField1,
        /// GetState_BitField2 and GetState_BitField3, named differently from their setters.
        /// </summary>
        void SetBitField1(
                    ushort argMask);
        
        void SetBitField2(
                    byte argMask);
        
        void SetBitField3(
                    ushort argMask);
        
        /// <summary>
        /// Selection-memory membership is keyed by an int index, and the interface states no valid
        /// range, so any bound check lives in the implementation. Getter and setter both take the
        /// index first; the setter's one-byte bool comes second.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
                    int argMemoryIndex);
        
        void SetProperty_InSelectionMemory(
                    int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// As a worked example of the default COM signature rewrite, this getter is exported
        /// natively as an HRESULT-returning function with one one-byte out argument. The flag
        /// travels through that out argument, while the function's own return value carries success
        /// or failure.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        
        void SetProperty_IsPreRoute(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// Both dangling-end getters are declared before both setters. The slot order is therefore
        /// get 1, get 2, set 1, set 2, not alternating, and a native vtable declared in alternating
        /// order would call the wrong member.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        
        void SetProperty_DanglingEnd1(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        void SetProperty_DanglingEnd2(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// ForceHollowDashedDraw and ForceHollowHatchedDraw are independent bools with their own
        /// get and set slots. Nothing in the declarations makes them mutually exclusive.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        
        void SetProperty_ForceHollowDashedDraw(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        
        void SetProperty_ForceHollowHatchedDraw(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// WasInBoard has only a getter in this interface. InBoard and SetInBoard further down are
        /// separate slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        
        void SetProperty_InBackground(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// The layer-kind map is passed as an IMechanicalLayerKindMap interface pointer, so getter
        /// and setter share one object rather than copying it. TryReplaceLayerByKind and
        /// TryReplaceLayerByKindMap accept the same type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        
        void SetState_LayerKindMap(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_PCB.IMechanicalLayerKindMap argValue);
        
        /// <summary>
        /// The three bit-field getters return the same widths their setters accept: 16, 8 and 16
        /// bits. A value read from field 2 never exceeds 255.
        /// </summary>
        ushort GetBitField1();
        
        byte GetState_BitField2();
        
        ushort GetState_BitField3();
        
        /// <summary>
        /// IndexForSave is a signed int, vIndex and vTag are ushort, and LocalUniqueID is uint.
        /// Writing 70000 into vIndex from C# needs an explicit cast, which wraps it to 4464 (70000
        /// minus 65536). Values outside 0 to 65535 cannot be stored through this signature.
        /// </summary>
        int GetState_IndexForSave();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        /// <summary>
        /// LocalUniqueID is an unsigned 32-bit number (0 to 4294967295) with only a getter here.
        /// The UniqueID property further down is a BSTR, so the two are not interchangeable through
        /// this interface.
        /// </summary>
        uint GetState_LocalUniqueID();
        
        ushort GetState_vIndex();
        
        ushort GetState_vTag();
        
        void SetState_IndexForSave(
                    [global::System.Runtime.InteropServices.InAttribute()]
            int argValue);
        
        void SetState_vIndex(
                    [global::System.Runtime.InteropServices.InAttribute()]
            ushort argValue);
        
        void SetState_vTag(
                    [global::System.Runtime.InteropServices.InAttribute()]
            ushort argValue);
        
        void SetState_InDRCCheck(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// Mask expansion has two families of accessors: the Direct ones here and the plain ones
        /// after GetProperty_DMPrimitive. Both use TMaskExpansionMode for modes and int for manual
        /// amounts, so a call to the wrong family compiles and only the name tells them apart. The
        /// plain family also has PasteMaskExpansion and SolderMaskExpansion accessors with no
        /// Direct twin.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        
        void SetState_PasteMaskExpansionModeDirect(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_PasteMaskManualExpansionDirect();
        
        void SetState_PasteMaskManualExpansionDirect(
                    [global::System.Runtime.InteropServices.InAttribute()]
            int argValue);
        
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        
        void SetState_SolderMaskExpansionModeDirect(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_SolderMaskManualExpansionDirect();
        
        void SetState_SolderMaskManualExpansionDirect(
                    [global::System.Runtime.InteropServices.InAttribute()]
            int argValue);
        
        /// <summary>
        /// Returns the same IPCBDM_Primitive type that InitAfterCreation and Init accept.
        /// DMGeometricPrimitive further down returns a different interface,
        /// IPCBDM_GeometricPrimitive.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        int GetState_PasteMaskExpansion();
        
        int GetState_PasteMaskManualExpansion();
        
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        
        int GetState_SolderMaskExpansion();
        
        int GetState_SolderMaskManualExpansion();
        
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        
        /// <summary>
        /// These plain setters omit InAttribute, but each of their arguments is passed by value, so
        /// the direction is input either way.
        /// </summary>
        void SetState_PasteMaskExpansion(
                    int argValue);
        
        void SetState_PasteMaskManualExpansion(
                    int argValue);
        
        void SetState_PasteMaskExpansionMode(
                    global::RT_PCB.TMaskExpansionMode argValue);
        
        void SetState_SolderMaskExpansion(
                    int argValue);
        
        void SetState_SolderMaskManualExpansion(
                    int argValue);
        
        void SetState_SolderMaskExpansionMode(
                    global::RT_PCB.TMaskExpansionMode argValue);
        
        /// <summary>
        /// Seven Enabled getters come first: plain, Direct, vNet, vPolygon, vComponent, vCoordinate
        /// and vDimension. The seven matching setters follow in the same order, each taking a
        /// one-byte bool. Each has its own slot, so the two runs must stay in step.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        
        void SetProperty_Enabled(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        void SetProperty_Enabled_Direct(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        void SetProperty_Enabled_vNet(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        void SetProperty_Enabled_vPolygon(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        void SetProperty_Enabled_vComponent(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        void SetProperty_Enabled_vCoordinate(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        void SetProperty_Enabled_vDimension(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// Get_DynamicDraw, Set_DynamicDraw and the DrawAsPreview pair use an underscore-only
        /// prefix, unlike the GetProperty_ and GetState_ members. COM binds by slot, so only
        /// managed callers see the difference.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        
        void Set_DynamicDraw(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// UniqueID crosses as a BSTR. The callee allocates the returned string and the caller
        /// frees it; the interop marshaler does this for managed callers. The setter's string stays
        /// owned by the caller for the duration of the call, and a null string maps to a null BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        
        void SetProperty_UniqueID(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        
        void Set_DrawAsPreview(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// PropagationDelay is an 8-byte double passed by value. Marshaling does not range-check
        /// it, so NaN or infinity would pass through unchanged.
        /// </summary>
        double GetState_PropagationDelay();
        
        void SetState_PropagationDelay(
                    [global::System.Runtime.InteropServices.InAttribute()]
            double argValue);
        
        /// <summary>
        /// IsEmbeddedComponentCavity has only a getter in this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        /// <summary>
        /// PadOwner uses the same IPrimitiveImplementation type as OwnerBoard. The pointer the
        /// getter returns refers to a shared object, not a copy.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        
        void SetState_PadOwner(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// TObjectId is returned by value. GetState_ObjectIdUseOwner further down returns the same
        /// type through a different slot, so the two differ only by name.
        /// </summary>
        global::RT_PCB.TObjectId GetInstance_ObjectID();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        
        void SetQueuedForRedraw(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// TV7_LayerWrapper is passed by value in both directions, so the setter receives a copy
        /// and later changes to the caller's variable do not reach the object. The same type is the
        /// argument of MaskIsDefinedOnLayer, MaskExpansion, HasMaskExpansion and the percentage
        /// conversions.
        /// </summary>
        global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        
        void SetInstance_Layer(
                    global::RT_PCB.TV7_LayerWrapper argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        
        /// <summary>
        /// The DRC error color is a uint, as are GetHighLightColor, GetViolationColor and the
        /// preview color. The interface imposes no channel layout on these numbers.
        /// </summary>
        uint GetDRCErrorColor();
        
        global::RT_PCB.TDRCState GetDRCState();
        
        /// <summary>
        /// The paste-mask settings come in two parallel sets, plain and Manual. Each set has an
        /// enabled flag, a use-percent flag and a double percent. The signatures do not link a
        /// percent to its use-percent flag; each is set through its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        
        void SetState_PasteMaskEnabled(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        
        void SetState_PasteMaskManualEnabled(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        
        void SetState_PasteMaskUsePercent(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// The percent is a double with no declared scale.
        /// GetState_MaskExpansionFromPercentageOnLayer takes a double percentage plus a layer and
        /// returns an int expansion, so a value read here can be passed to it.
        /// </summary>
        double GetState_PasteMaskPercent();
        
        void SetState_PasteMaskPercent(
                    [global::System.Runtime.InteropServices.InAttribute()]
            double argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        
        void SetState_PasteMaskManualUsePercent(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        double GetState_PasteMaskManualPercent();
        
        void SetState_PasteMaskManualPercent(
                    [global::System.Runtime.InteropServices.InAttribute()]
            double argValue);
        
        /// <summary>
        /// From here through the timestamp accessors, each getter is followed directly by its
        /// setter, so in this stretch the slot order does alternate.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        
        void SetOperState_IsModifying(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argValue);
        
        /// <summary>
        /// SelectionMemoryFlags is a single byte, so it holds at most eight independent bits,
        /// values 0 to 255.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        
        void SetOperState_SelectionMemoryFlags(
                    byte argValue);
        
        /// <summary>
        /// The back- and forward-connected primitives are plain interface pointers. Setting one
        /// does not, through this signature, update the other, so any two-way link has to be kept
        /// by the caller or the implementation.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        
        void SetOperState_BackConnectedPrim(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        
        void SetOperState_ForwardConnectedPrim(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// ConnectiveNode and FFPGAPin are opaque IntPtr values like the wrapper and quad-tree
        /// node; the runtime neither validates them nor counts references to them.
        /// </summary>
        global::System.IntPtr GetOperState_ConnectiveNode();
        
        void SetOperState_ConnectiveNode(
                    global::System.IntPtr argValue);
        
        /// <summary>
        /// PreviewColor (uint) and PreviewOpacity (4-byte float) have the same types as the color
        /// and opacity arguments of SetState_Preview, so values read here can be passed there
        /// unchanged.
        /// </summary>
        uint GetOperState_PreviewColor();
        
        void SetOperState_PreviewColor(
                    uint argValue);
        
        float GetOperState_PreviewOpacity();
        
        void SetOperState_PreviewOpacity(
                    float argValue);
        
        /// <summary>
        /// vPolygon, vComponent, vCoordinate, vDimension and vLibComponent, and vNet further down,
        /// are all typed IGroupImplementation, so assigning a group to the wrong accessor compiles.
        /// GetLogicalNet, GetLogicalComponent and GetLogicalPolygon return the same type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        
        void SetOperState_vPolygon(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IGroupImplementation argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        
        void SetOperState_vComponent(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IGroupImplementation argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        
        void SetOperState_vCoordinate(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IGroupImplementation argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        
        void SetOperState_vDimension(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IGroupImplementation argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        
        void SetOperState_vLibComponent(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IGroupImplementation argValue);
        
        global::System.IntPtr GetOperState_FFPGAPin();
        
        void SetOperState_FFPGAPin(
                    global::System.IntPtr argValue);
        
        /// <summary>
        /// SubPolyIndex is a signed int, so negative values are representable. GetSubPolyIndex1/2
        /// and SetSubPolyIndex1/2 near the end are separate slots of the same type.
        /// </summary>
        int GetOperState_SubPolyIndex();
        
        void SetOperState_SubPolyIndex(
                    int argValue);
        
        /// <summary>
        /// The deletion, touch and creation timestamps are uint. In unchecked C# arithmetic,
        /// 4294967295 + 1 wraps to 0, so comparing two such values with &lt; after a wrap gives the
        /// reverse order. The interface only moves the numbers.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        
        void SetOperState_DeletionTimestamp(
                    uint argValue);
        
        uint GetOperState_TouchTimestamp();
        
        void SetOperState_TouchTimestamp(
                    uint argValue);
        
        /// <summary>
        /// The violations container is an IContainerImplementation pointer shared with the caller.
        /// ViolationCount returns a separate int, and the declarations do not say whether it counts
        /// this container's entries.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        
        void SetOperState_Violations(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::AbstractContainer_intf.IContainerImplementation argValue);
        
        /// <summary>
        /// Shared-union state is spread over three values: the union object (IPCB_SharedUnion), its
        /// owner (IPrimitiveImplementation) and UnionIndex (int). Each has its own setter, so
        /// updating one leaves the others as they were unless the implementation links them.
        /// NewSharedUnion and NeedsToProcessSharedUnion are further slots under the same name.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        
        void SetOperState_vSharedUnion(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_PCB.IPCB_SharedUnion argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        
        void SetOperState_SharedUnionOwner(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The VNext, VPrev and VTail getters are followed by GetProperty_3DData, and only then by
        /// the three setters. The 3D-data getter thus sits between the groups in the vtable and has
        /// no setter here. IsData3DDefined is a separate bool slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        
        void SetProperty_VNext(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VPrev(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VTail(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        void SetOperState_vNet(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IGroupImplementation argValue);
        
        /// <summary>
        /// UnionIndex is signed, while CreationTimestamp below is uint, like the deletion and touch
        /// stamps.
        /// </summary>
        int GetOperState_UnionIndex();
        
        void SetOperState_UnionIndex(
                    int argValue);
        
        uint GetOperState_CreationTimestamp();
        
        void SetOperState_CreationTimestamp(
                    uint argValue);
        
        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value in both directions, and InKeepoutRestriction
        /// takes the same type. Get_KeepoutEnabled reports a separate bool that has no setter here.
        /// </summary>
        global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        void SetProperty_KeepoutRestrictions(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TKeepoutRestrictionsSet argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        
        /// <summary>
        /// Expression results are addressed by an int index with no declared range.
        /// ExpressionResults_Get returns two independent booleans: its own return value and the out
        /// argument. The out argument, marked OutAttribute, is copied back after the call, and a
        /// managed implementation must assign it on every return path, e.g. if
        /// (v.ExpressionResults_Get(2, out bool r)) { ... }. The signature does not say whether r
        /// is meaningful when the return is false.
        /// </summary>
        void ExpressionResults_Set(
                    int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argExpressionResult);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(
                    int argExpressionIndex,
                    [global::System.Runtime.InteropServices.OutAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            out bool argExpressionResult);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        
        /// <summary>
        /// SwapLayerPairsForCustomMaskLayers and SetState_SwapLayerPairs are separate,
        /// argument-free slots. Nothing in these declarations ties one to the other.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        
        /// <summary>
        /// The custom-pad-shape export and import take an IParameterList pointer to the caller's
        /// own list. Any entries written into it are visible to the caller after return, with no
        /// copy-back.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_CustomPadShape(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload,
        /// yet has its own name and slot, so the two can be called independently.
        /// </summary>
        void Init(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        /// <summary>
        /// The modify bracket is spread over BeginModify, EndModify, CancelModify and
        /// EndCancelModify, each mirrored by a Check variant. Any requirement that a Begin be
        /// matched by an End or Cancel is kept by implementations and callers, not by these
        /// signatures. The bool parameters are named for whether a push or pop of state goes with
        /// the call.
        /// </summary>
        void BeginModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDoPushState);
        
        /// <summary>
        /// The event data is an opaque IntPtr whose layout and lifetime are defined outside this
        /// interface. CheckEndModify takes the same kind of value.
        /// </summary>
        void EndModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::System.IntPtr argEventData);
        
        void CancelModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDoPopState);
        
        /// <summary>
        /// EndCancelModify takes two adjacent one-byte bools. Swapping argDoFinishModify and
        /// argDoPopState compiles and marshals cleanly but exchanges their meanings, so keep finish
        /// first and pop second. CheckEndOrCancelModify has the same shape, with its first flag
        /// named argIsFinishModify.
        /// </summary>
        void EndCancelModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDoFinishModify, [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDoPopState);
        
        /// <summary>
        /// Each Check variant repeats its counterpart's argument types exactly: one bool, one bool,
        /// two bools, and an IntPtr of event data. A caller can therefore switch between a Check
        /// call and a plain one without changing arguments.
        /// </summary>
        void CheckBeginModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDoPushState);
        
        void CheckCancelModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDoPopState);
        
        void CheckEndOrCancelModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argIsFinishModify, [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argDoPopState);
        
        void CheckEndModify(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::System.IntPtr argEventData);
        
        /// <summary>
        /// Returns the replica typed as IPrimitiveImplementation, the type most members here
        /// accept. Its result can go straight to SetPrimitive1, LinkToPrimitive and the like
        /// without a cast.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
                    global::RT_PCB.TCopyMode argCopyMode);
        
        global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        void SetState_Default();
        
        /// <summary>
        /// Location is available both as one TCoordPointWrapper and as separate x and y ints.
        /// Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lower-case s; C# is
        /// case-sensitive, so managed callers must match it exactly, while native callers bind by
        /// slot and never see the name. GetProperty_Location and SetProperty_Location near the end
        /// are a third pair with the same point type.
        /// </summary>
        global::RT_PCB.TCoordPointWrapper GetState_Location();
        
        int Getstate_x();
        
        int Getstate_y();
        
        void SetState_Location(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TCoordPointWrapper argLocation);
        
        void Setstate_x(
                    int argx);
        
        void Setstate_y(
                    int argy);
        
        /// <summary>
        /// The hit test takes the point as two ints, X before Y. Both are int, so swapped arguments
        /// compile; keep the order. GetState_DragTest has the same shape.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(
                    int argHitX, int argHitY);
        
        int ViolationCount();
        
        /// <summary>
        /// This query and the four rectangle queries after it share GetState_BoundingRectangle's
        /// shape: four ref ints in low-X, low-Y, high-X, high-Y order. Each needs initialized
        /// variables from a C# caller. None reports a success flag, so the signature alone cannot
        /// tell whether the values were written.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
                    ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForSelection(
                    ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleChildren(
                    ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForPainting(
                    ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleWithSolderMask(
                    ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// Unlike the other rectangle queries, the on-layer form returns a bool alongside the four
        /// ref ints and takes the layer first, by value. The signature does not state what the four
        /// values hold when it returns false, so read them only on true.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
                    global::RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// ObjectIDString returns a BSTR that the caller frees, unlike GetInstance_ObjectID, which
        /// returns a TObjectId value.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute have identical signatures: the graphical
        /// interface goes in as an IUnknown pointer and a TChangeScope comes back by value.
        /// PreProcess and PostProcess take and return nothing, so any state between the steps is
        /// held by the implementation. The declarations do not enforce calling them in order.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            object argGraphicalInterface);
        
        void Import_FromUser_PreProcess();
        
        global::RT_PCB.TChangeScope Import_FromUser_Execute(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            object argGraphicalInterface);
        
        void Import_FromUser_PostProcess();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        void RepositionInSpatialTree();
        
        /// <summary>
        /// SetState_XSizeYSize returns a one-byte bool the caller can test, while
        /// SetState_LayersUsed returns nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        void SetState_LayersUsed();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        
        /// <summary>
        /// The primary-warehouse pair takes no arguments, while the spatial-warehouse pair takes
        /// the board as an IPrimitiveImplementation. Registration and cancellation are separate
        /// slots, and none returns a value.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        
        void On_CancelPrimaryWarehouseRegistration();
        
        void On_RegisterWithSpatialWarehouse(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void On_CancelSpatialWarehouseRegistration(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The coordinates collection is passed by ref as an interface, so natively it is a pointer
        /// to an interface pointer. The callee may leave a different object, or null, in the
        /// caller's variable, so re-read the variable after the call instead of keeping an earlier
        /// alias. The bool return is a separate result.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// The InRect variants add a TCoordRectWrapper after the ref collection. The rectangle is
        /// passed by value, so the call does not update the caller's copy.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TCoordRectWrapper argRect);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TCoordRectWrapper argRect);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// ClosestHotSpot, ClosestAnchor_Coord and AnchorIndexToCoord take inputs by value, write
        /// results through ref ints and return a bool. Example: int hx = 0, hy = 0; if
        /// (p.ClosestHotSpot(1000, 2000, ref hx, ref hy)) { use hx, hy }. The declarations do not
        /// say whether the ref values change when the result is false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(
                    int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
                    int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        
        /// <summary>
        /// ClosestAnchor_Index returns an int index through one ref, and AnchorIndexToCoord takes
        /// such an index back by value. Their types therefore allow finding an index first and then
        /// converting it to X and Y.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(
                    int argLocX, int argLocY, ref int argAnchorIndex);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(
                    int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        
        /// <summary>
        /// HighLight, ConnectivelyInValidate and the hide/show calls for net connects and jumpers
        /// take no arguments and return nothing, so they can report failure only as an HRESULT or
        /// exception. HighLight is a different slot from Highlight_IAbstractViolationImplementation
        /// and DoHighlight.
        /// </summary>
        void HighLight();
        
        void ConnectivelyInValidate();
        
        void HideNetConnects();
        
        void ShowNetConnects();
        
        void HideNetJumpers();
        
        void ShowNetJumpers();
        
        /// <summary>
        /// Both take an IParameterList and return a bool. The list is the caller's own object, so
        /// whatever the callee reads or changes in it is the caller's data.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two ints. A call to the wrong
        /// one, or with X and Y swapped, compiles; only the names separate them.
        /// </summary>
        void FreeRotate(
                    int argx, int argy);
        
        void MoveByXY(
                    int argx, int argy);
        
        void FastMoveByXY(
                    int argx, int argy);
        
        void MoveToXY(
                    int argx, int argy);
        
        /// <summary>
        /// SetState_RotateBy takes its angle as a double. SetState_RotateAroundXY takes the centre
        /// as two ints followed by the angle as a double. The angle's unit is not stated here.
        /// </summary>
        void SetState_RotateBy(
                    double argRotationAngle);
        
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror share the signature (int axis,
        /// TMirrorOperation), so the compiler treats them as interchangeable.
        /// </summary>
        void SetState_SwapToOtherSide(
                    int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(
                    int argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_SwapLayerPairs();
        
        void SetState_RotateAroundXY(
                    int argx, int argy, double argRotationAngle);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(
                    int argPntX, int argPntY);
        
        /// <summary>
        /// The identifier, descriptor, detail, handle and short-descriptor strings all come back as
        /// BSTRs the caller frees. None takes arguments, so any formatting choices sit in the
        /// implementation.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        
        /// <summary>
        /// MaskIsDefinedOnLayer takes the layer by value with InAttribute. MaskExpansion and
        /// HasMaskExpansion take the same type without it; for a by-value argument the direction is
        /// input either way.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TV7_LayerWrapper argLayer);
        
        void ResetIndex();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        
        /// <summary>
        /// Parameter-list import and export come as an unversioned pair plus Version3, Version4,
        /// Version6 and Version7 forms, all taking IParameterList. Export_ToParameters_Version3
        /// returns a bool while the other exports return nothing. Import_FromParameters_Version3 is
        /// declared after RequiredParamterSpace rather than beside its export, which fixes its slot
        /// there.
        /// </summary>
        void Import_FromParameters(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version4(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version4(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version6(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version6(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version7(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version7(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Returns an int; the declarations give no unit for it.
        /// </summary>
        int RequiredParamterSpace();
        
        void Import_FromParameters_Version3(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// ApplyPadTransformation takes a one-byte bool and returns an IPrimitiveImplementation
        /// reference the caller owns. RevertPadTransformation takes nothing, so any link between
        /// the returned object and a later revert is kept by the implementation, not passed back
        /// in.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argAplyExtendData);
        
        void RevertPadTransformation();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        
        global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        /// <summary>
        /// GetState_LockedUseOwner returns a bool and GetState_ObjectIdUseOwner a TObjectId.
        /// Neither takes an owner as an argument, so the owner is whatever the implementation
        /// already holds.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        /// <summary>
        /// MaskExpansion returns an int amount for a layer, and HasMaskExpansion a bool for the
        /// same layer type. HasPasteMaskExpansion and HasSolderMaskExpansion take no layer.
        /// </summary>
        int MaskExpansion(
                    global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(
                    global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        void NormalizeComponentRotation();
        
        void RemoveFromGraphicalView();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        
        /// <summary>
        /// The container goes in as an interface pointer marked In, but it is the caller's object,
        /// so anything the callee adds is visible after the call. The two trailing one-byte bools
        /// are adjacent and of the same type, so swapping argIsLastState and argTreatViasAsTracks
        /// compiles but changes their meaning. The bool return is a separate result.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, 
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argIsLastState, [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argTreatViasAsTracks);
        
        /// <summary>
        /// GetTouchedPadVia returns nothing. Any result can come back only through the container it
        /// is given or through the implementation's own state.
        /// </summary>
        void GetTouchedPadVia(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);
        
        /// <summary>
        /// Takes the board as an IPrimitiveImplementation, like the warehouse-registration and
        /// layer-replacement calls.
        /// </summary>
        void SetState_Board(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The Calculated getters take no arguments. They return ints, a TNetTopology, a
        /// TPlaneConnectStyle or, for the paste-mask-enabled case, a one-byte bool. None has a
        /// setter, so they are read-only through this interface.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        
        global::RT_PCB.TNetTopology GetState_Calculated_Topology();
        
        int GetState_Calculated_RoutingViaWidth();
        
        int GetState_Calculated_ReliefConductorWidth();
        
        int GetState_Calculated_ReliefEntries();
        
        int GetState_Calculated_ReliefAirGap();
        
        int GetState_Calculated_PasteMaskExpansion();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        
        int GetState_Calculated_SolderMaskExpansion();
        
        int GetState_Calculated_PowerPlaneClearance();
        
        int GetState_Calculated_PowerPlaneReliefExpansion();
        
        global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        
        /// <summary>
        /// The two conversions run in opposite directions for a given layer: percentage (double) to
        /// expansion (int), and expansion (int) to percentage (double). A double-to-int-to-double
        /// round trip can come back different if the implementation rounds, so keep the value in
        /// the form you need.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
                    global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        
        double GetState_MaskPercentageFromExpansionOnLayer(
                    global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        
        /// <summary>
        /// GetProperty_Selected has two setters, SetProperty_Selected and SetSelectedBitField, each
        /// taking a one-byte bool. They are separate slots, and the declarations do not say whether
        /// they differ in effect.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        void SetProperty_Selected(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        void SetSelectedBitField(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// The flag accessors from here on are mostly Name/SetName pairs, such as PrimUsed and
        /// SetPrimUsed, with the getter first; each bool crosses as one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        
        void SetPrimUsed(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// DRCError is read through DRCError, and the only DRC-error setter declared in this
        /// interface is SetRealTimeDRCError. Searching for one name will not find the other.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        
        void SetRealTimeDRCError(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// MiscFlag1 to MiscFlag3 are three independent bools, each with its own setter slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        
        void SetMiscFlag1(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        
        void SetMiscFlag2(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        
        void SetMiscFlag3(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        
        void SetEnableDraw(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        
        void SetMoveable(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        
        void SetUserRouted(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        
        void SetTearDrop(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// Tenting has a combined flag plus separate top and bottom flags, each with its own
        /// setter. Nothing in the signatures keeps the combined flag consistent with the two sides.
        /// SwapTenting, SwapAssemblyTestPoint and SwapFabricationTestPoint further down take no
        /// arguments.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        
        void SetIsTenting(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        
        void SetIsTenting_Top(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        
        void SetIsTenting_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// Paste enable, test point and assembly test point each come as separate _Top and _Bottom
        /// pairs, with no combined flag here.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        
        void SetIsPasteEnabled_Top(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        
        void SetIsPasteEnabled_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        
        void SetIsTestPoint_Top(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        
        void SetIsTestPoint_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        
        void SetIsAssyTestPoint_Top(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        
        void SetIsAssyTestPoint_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// IsGroup and IsSmartUnion have no setters here, unlike IsKeepout.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        
        void SetIsKeepout(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        
        void SetAllowGlobalEdit(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        
        void SetPolygonOutline(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        
        void SetTempLocked(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// The In* flags (InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension,
        /// InPolygonUnshelving) are one-byte bools with setters. They are separate from the
        /// vPolygon, vComponent and vNet group pointers, so setting a flag does not, through this
        /// signature, assign a group.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        
        void SetInBoard(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        
        void SetInPolygon(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        
        void SetInComponent(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        
        void SetInNet(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        
        void SetInCoordinate(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        
        void SetInDimension(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        
        void SetInPolygonUnshelving(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argB);
        
        /// <summary>
        /// IsElectricalPrim has no setter. IsSaveable takes a TAdvPCBFileFormatVersion by value and
        /// returns a one-byte bool for that version.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(
                    global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        
        uint GetHighLightColor();
        
        /// <summary>
        /// GetLogicalNet, GetLogicalComponent and GetLogicalPolygon return IGroupImplementation,
        /// while GetLogicalDifferentialPair returns IPrimitiveImplementation. Its result cannot be
        /// assigned to the same variable type as the other three.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalNet();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        
        /// <summary>
        /// The board origin is returned through two separate int calls, X then Y.
        /// </summary>
        int GetBoardOriginX();
        
        int GetBoardOriginY();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        
        /// <summary>
        /// HandleNeeded returns a bool, while CreateHandle and DestroyHandle take nothing;
        /// GetState_Handle returns a BSTR. The declarations do not enforce calling CreateHandle
        /// before DestroyHandle.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        
        void CreateHandle();
        
        void DestroyHandle();
        
        /// <summary>
        /// ResetUniqueIds and ResetGuids are separate, argument-free calls, so resetting one set of
        /// identifiers leaves the other to a second call unless the implementation links them.
        /// </summary>
        void ResetUniqueIds();
        
        void ResetGuids();
        
        /// <summary>
        /// SetState_Preview takes eight arguments in a fixed native order: a one-byte bool, a uint
        /// color, a float opacity, two ints, then three floats. Adjacent arguments of the same type
        /// (argZ and argHeight; argSX, argSY and argSZ) can be swapped without a compile error. Its
        /// color and opacity match the types of the PreviewColor and PreviewOpacity accessors.
        /// </summary>
        void SetState_Preview(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argEnable, uint argColor, float argOpacity, int argZ, 
                    int argHeight, float argSX, 
                    float argSY, float argSZ);
        
        /// <summary>
        /// The net-list container is the caller's object, so anything the callee adds to it is
        /// visible after return.
        /// </summary>
        void GatherConnectedNets(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::AbstractContainer_intf.IContainerImplementation argNetList);
        
        void SwapAssemblyTestPoint();
        
        void SwapFabricationTestPoint();
        
        void SwapTenting();
        
        /// <summary>
        /// IsEqualTo takes another IPrimitiveImplementation and returns a one-byte bool. The
        /// signature allows a null pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        /// <summary>
        /// GetForbiddenLayers returns a shared IPCB_LayerSet object, while DefaultLayerForPlacement
        /// returns a TV7_LayerWrapper value.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        
        global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        
        /// <summary>
        /// The two kind-based replacements return a bool and take the map first and the board last.
        /// TryReplaceLayerByLayer returns nothing, takes the board first and uses a different map
        /// type, ILayersMap. Arguments are not interchangeable among the three despite the similar
        /// names.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, 
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_PCB.IMechanicalLayerKindMap argLayerMap, 
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void TryReplaceLayerByLayer(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argBoard, 
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_PCB.ILayersMap argLayerMap);
        
        /// <summary>
        /// Takes one layer by value and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(
                    global::RT_PCB.TV7_LayerWrapper argLayer);
        
        /// <summary>
        /// Returns an IPCBDM_GeometricPrimitive, a different interface from the IPCBDM_Primitive
        /// returned by GetProperty_DMPrimitive.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        /// <summary>
        /// Takes a TKeepoutRestrictionsSet by value, the same type the KeepoutRestrictions property
        /// uses, and returns a one-byte bool.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(
                    global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        void ApplyPadSpecificProperties(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPad);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        
        void SetKeepoutIfPrimOnKeepOutLayer();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        
        /// <summary>
        /// NewSharedUnion and NeedsToProcessSharedUnion take no arguments. The shared-union object
        /// itself is reached through the vSharedUnion accessors.
        /// </summary>
        void NewSharedUnion();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive interface. The caller's object is passed, not a
        /// copy, so the callee can call into it during the call.
        /// </summary>
        void ExpandPrimitive(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IProcPrimitive argProc);
        
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate, argument-free slots, and their order of
        /// use is not enforced here.
        /// </summary>
        void HandleBeforeClear();
        
        void HandleClear();
        
        /// <summary>
        /// The rule is typed as IPrimitiveImplementation, like the primitives themselves, while
        /// GetRuleKind returns a TRuleKind value. SetRule takes no separate kind.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetRule();
        
        void SetRule(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argRule);
        
        global::RT_PCB.TRuleKind GetRuleKind();
        
        /// <summary>
        /// Name crosses as a BSTR in both directions, with the ownership rules noted for UniqueID.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        
        void SetProperty_Name(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);
        
        void DoCrossProbe();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        
        /// <summary>
        /// Takes a highlight-manager interface and a one-byte masking flag. The name suffix keeps
        /// it apart from HighLight and DoHighlight, both in managed lookup and in any exported type
        /// library.
        /// </summary>
        void Highlight_IAbstractViolationImplementation(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            bool argMasking);
        
        void MakeViolationLayerCurrent();
        
        /// <summary>
        /// The rule set is passed by reference, so natively it is a pointer to the caller's
        /// TRuleSet. InAttribute marks it as input, so if the marshaler copies it, the copy is not
        /// written back. IsForRuleKind takes a single TRuleKind by value instead.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet(
                    [global::System.Runtime.InteropServices.InAttribute()]
            ref global::RT_PCB.TRuleSet argRuleKindSet);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForRuleKind(
                    global::RT_PCB.TRuleKind argRuleKind);
        
        /// <summary>
        /// Takes one IPrimitiveImplementation and returns another of the same type. The signature
        /// does not exclude null in either position.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        
        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take a
        /// single IPrimitiveImplementation and return nothing. A mistaken call among them compiles;
        /// only the names separate them.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void UnlinkPrimitive(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void LinkToPrimitive(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// Receives the caller's own IParameterList, so anything written into it is visible to the
        /// caller after return.
        /// </summary>
        void FillHighlightParameters(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// This third initialization entry takes three IPrimitiveImplementation pointers in the
        /// order rule, P1, P2. They share a type, so swapping them compiles. Primitives 1 and 2
        /// also have accessors below, all of the same interface type.
        /// </summary>
        void InitAfterCreation_IViolationImplementation(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argRule, 
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argP1, 
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        /// <summary>
        /// Primitives 1 and 2 are reachable through three differently named families, all typed
        /// IPrimitiveImplementation: GetPrimitive/SetPrimitive, GetState_Primitive and
        /// ReplacePrimitive. The declarations do not say how the families differ.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        
        void SetPrimitive1(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrim);
        
        void SetPrimitive2(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrim);
        
        /// <summary>
        /// The custom rectangle is a TCoordRectWrapper value in both directions. The involved
        /// primitives come back as a shared IContainerImplementation, and AddInvolvedPrimitive
        /// takes one primitive per call.
        /// </summary>
        global::RT_PCB.TCoordRectWrapper GetCustomRect();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        
        void SetCustomRect(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TCoordRectWrapper argValue);
        
        /// <summary>
        /// Waiveable and waived states are bools with only getters here. The waiver details travel
        /// separately as an IPCB_WaivedViolationInfo pointer with its own setter, and the violation
        /// color is a uint.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaiveable();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaived();
        
        uint GetViolationColor();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        
        void SetWaivedInfo(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::RT_PCB.IPCB_WaivedViolationInfo argInfo);
        
        /// <summary>
        /// The description setter is declared before its getter, the reverse of most pairs in this
        /// interface; both use BSTRs.
        /// </summary>
        void SetState_Description(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            string argValue);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Description();
        
        /// <summary>
        /// The two sub-poly indexes are signed ints, declared as both getters and then both
        /// setters.
        /// </summary>
        int GetSubPolyIndex1();
        
        int GetSubPolyIndex2();
        
        void SetSubPolyIndex1(
                    int argValue);
        
        void SetSubPolyIndex2(
                    int argValue);
        
        /// <summary>
        /// Init_IViolationImplementation takes no arguments, unlike Init and the three-argument
        /// InitAfterCreation_IViolationImplementation. Its suffix keeps the name distinct from Init
        /// in managed lookup.
        /// </summary>
        void Init_IViolationImplementation();
        
        /// <summary>
        /// The display update exists in two forms: one with no arguments, and one that takes the
        /// two primitives as arguments.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitives();
        
        void UpdateDisplayForAssociatedPrimitivesWithParams(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive1, 
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        
        /// <summary>
        /// IsViolationUnary returns one byte. The declarations do not tie it to the state of
        /// Primitive2.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsViolationUnary();
        
        /// <summary>
        /// The specific-details string and both primitive descriptions are BSTRs the caller frees.
        /// GetPrimitiveDescription and GetPrimitiveKindDescription take the primitive to describe
        /// as an argument.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        
        void DoHighlight();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveDescription(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveKindDescription(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// Takes the primitive to remove and returns nothing, so a primitive that is not part of
        /// the violation can be reported only by HRESULT.
        /// </summary>
        void RemovePrimitiveFromViolation(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        
        /// <summary>
        /// IsValid takes nothing. IsTheSameViolation takes an object typed as
        /// GenericViolation_intf.IViolationImplementation, so any object implementing that
        /// interface can be passed.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsValid();
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTheSameViolation(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::GenericViolation_intf.IViolationImplementation argViolation);
        
        void ReplacePrimitive1(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void ReplacePrimitive2(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void AddInvolvedPrimitive(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// Takes one primitive and returns a one-byte bool.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive(
                    [global::System.Runtime.InteropServices.InAttribute()]
            [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// GetBoundingRect and SetBoundingRect pass a TCoordRectWrapper by value. They are distinct
        /// slots from Get_BoundingRectangle and the ref-int rectangle queries, and among the
        /// bounding-rectangle members only this pair has a setter.
        /// </summary>
        global::RT_PCB.TCoordRectWrapper GetBoundingRect();
        
        void SetBoundingRect(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TCoordRectWrapper argValue);
        
        /// <summary>
        /// CircleRadius is an int and Location a TCoordPointWrapper, each with a setter. This
        /// Location pair is separate from GetState_Location and SetState_Location, which use the
        /// same point type.
        /// </summary>
        int GetProperty_CircleRadius();
        
        global::RT_PCB.TCoordPointWrapper GetProperty_Location();
        
        void SetProperty_CircleRadius(
                    [global::System.Runtime.InteropServices.InAttribute()]
            int argValue);
        
        void SetProperty_Location(
                    [global::System.Runtime.InteropServices.InAttribute()]
            global::RT_PCB.TCoordPointWrapper argValue);
        
        /// <summary>
        /// As the last declared member, this holds the highest slot. Adding new members after it
        /// leaves every earlier slot index unchanged, whereas adding them anywhere above shifts the
        /// ones that follow. It returns an IDynCoordRectArray pointer that the native caller
        /// releases.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::DynCoordRectArray_intf.IDynCoordRectArray GetProperty_DrawingSymbolRects();
    }
}
