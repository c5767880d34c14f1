/*
 * Declares a COM-visible, IUnknown-based interface that lets native and managed code drive one
 * rule object, which the base list also types as a primitive, a contained object and a base
 * implementation. Calls move interface pointers, BSTR strings, one-byte booleans, enums, doubles
 * and raw native pointers (nint or IntPtr) across the boundary. Rectangles, hot spots and anchors
 * come back through ref integers. Because the interface is IUnknown-based, native callers reach
 * each member by its vtable slot, so the order of the declarations below is part of the binary
 * contract.
 */
namespace Rule_MaxUndershootRise_intf {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComVisible(true) exposes this interface to COM even if the assembly default hides types.
    /// InterfaceIsIUnknown gives an early-bound vtable with no IDispatch, so late-bound script
    /// callers cannot reach it. The Guid is the IID that QueryInterface must be asked for, so
    /// changing it stops existing native callers from finding the interface. Members inherited from
    /// the listed base interfaces add no vtable slots here. Only the members declared in this body
    /// are laid out after QueryInterface, AddRef and Release, in the order they are written.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("edeac1d0-a572-59f5-ae88-37cb22874a09")]
    public interface IMaxUndershootRiseImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        
        /// <summary>
        /// As the first declared member, this method takes vtable slot 3, after the three IUnknown
        /// slots 0 to 2. That is byte offset 24 in a 64-bit process and offset 12 in a 32-bit one.
        /// Inserting any member above it moves this slot and every slot after it. nint and
        /// System.IntPtr are the same runtime type, so the value returned here can be handed
        /// straight to SetNativeWrapper.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        /// <summary>
        /// An IntPtr argument is blittable and passes by value. The runtime neither
        /// reference-counts nor frees the address, so it only keeps the pointer alive on either
        /// side if the implementation does so.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);
        
        /// <summary>
        /// Marshalling an object return as UnmanagedType.Interface hands the native caller an
        /// IUnknown pointer. A managed null becomes a null pointer. The runtime handles the
        /// reference counting of that pointer when it crosses the boundary.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        /// <summary>
        /// The parameter is marshalled as an IUnknown pointer, so any COM object or managed object
        /// can be passed. Passing null sends a null pointer instead of failing in the marshaller.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as one byte: false is 0 and true is nonzero. Without
        /// it, .NET would use a four-byte Win32 BOOL. A native side declared with a one-byte bool
        /// would then read only the low byte and leave three bytes out of step with the stack or
        /// registers.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        // property LastState
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        /// <summary>
        /// The quad-tree node crosses as a raw pointer. It is not an interface, so the runtime does
        /// no AddRef or Release on it. Whatever it points to stays valid only as long as its owner
        /// keeps it.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        
        /// <summary>
        /// [In] on a by-value IntPtr matches the default marshalling direction, so it changes
        /// nothing here. The same holds for the other by-value parameters in this interface that
        /// carry it.
        /// </summary>
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute()] System.IntPtr argValue);
        
        /// <summary>
        /// The TCopyMode enum crosses as its underlying integer value. The copy comes back typed as
        /// IContainedObjectImplementation. Replicate_IPrimitiveImplementation further down takes
        /// the same argument but has its own slot and returns the primitive interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// The other object is passed as an interface pointer along with the same TCopyMode used by
        /// Replicate and PushState. A null argP reaches the implementation as a null pointer, with
        /// no argument check in the marshaller.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// PushSelfOnly takes no copy mode, unlike PushState, which sits right after it in slot
        /// order.
        /// </summary>
        void PushSelfOnly();
        
        /// <summary>
        /// The copy mode here is the same enum type that Replicate and CopyTo accept, so one
        /// TCopyMode value can be used for all three calls.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// PopState and ClearLastState take no arguments and return nothing. A native caller gets
        /// no status back through this interface.
        /// </summary>
        void PopState();
        
        void ClearLastState();
        
        /// <summary>
        /// The four ints pass by reference. For blittable ints the native side receives pointers
        /// straight into the caller's variables, so writes land with no copy-back step. C# requires
        /// the caller to assign all four before the call, for example to 0.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        // property BoundingRectangle
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        /// <summary>
        /// This overload and the next one share a name in C#, but each takes its own vtable slot.
        /// The parameterless form comes first. Swapping the two declarations would make native
        /// callers invoke the wrong overload.
        /// </summary>
        void InitAfterCreation();
        
        /// <summary>
        /// This overload takes the same IPCBDM_Primitive interface that Init and
        /// GetProperty_DMPrimitive also use. The argument crosses as an interface pointer, and null
        /// is allowed through by the marshaller.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        // property InstanceOwnerBoard
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        
        /// <summary>
        /// The owner board is typed as IPrimitiveImplementation, not as a board-specific interface.
        /// So the signature accepts any primitive, and the marshaller does not narrow the type.
        /// </summary>
        void SetInstance_OwnerBoard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// System.Guid marshals as the 16-byte GUID structure, returned by value.
        /// </summary>
        System.Guid GetGuid();
        
        /// <summary>
        /// The GUID is passed by value as its 16 bytes, so the implementation gets a copy of the
        /// caller's value.
        /// </summary>
        void SetGuid([System.Runtime.InteropServices.InAttribute()] System.Guid argGuid);
        
        /// <summary>
        /// The three bit-field setters differ in width: field 1 and field 3 take ushort (16 bits)
        /// and field 2 takes byte (8 bits). A mask such as 0x1FF fits fields 1 and 3 but cannot be
        /// passed to SetBitField2 without a narrowing cast that drops the top bit.
        /// </summary>
        void SetBitField1(ushort argMask);
        
        /// <summary>
        /// The byte argument limits the mask to 0 through 255. GetState_BitField2 returns the same
        /// width.
        /// </summary>
        void SetBitField2(byte argMask);
        
        /// <summary>
        /// The width matches SetBitField1. The matching getter, GetState_BitField3, also returns
        /// ushort.
        /// </summary>
        void SetBitField3(ushort argMask);
        
        /// <summary>
        /// The memory index is a plain int with no range enforced by the signature. Negative or
        /// large values reach the implementation unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        
        /// <summary>
        /// The index comes first and the one-byte boolean second. Both pass by value, so the
        /// caller's variables are not touched.
        /// </summary>
        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property IsPreRoute
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        
        /// <summary>
        /// The flag crosses as a single byte. Callers on the native side must declare it as an
        /// 8-bit type to match.
        /// </summary>
        void SetProperty_IsPreRoute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property DanglingEnd1
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        /// <summary>
        /// Both DanglingEnd getters are declared before either setter, so the slots run get1, get2,
        /// set1, set2 and are not interleaved by property. Native callers must follow that order.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        
        /// <summary>
        /// The setters for end 1 and end 2 have identical signatures. A native caller that picks
        /// the wrong slot gets no type error, only the wrong end changed.
        /// </summary>
        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// This slot comes directly after SetProperty_DanglingEnd1 and takes the same one-byte
        /// boolean.
        /// </summary>
        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property ForceHollowDashedDraw
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        
        /// <summary>
        /// This setter pairs with the getter just above it, and both use one-byte boolean
        /// marshalling.
        /// </summary>
        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property ForceHollowHatchedDraw
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        
        /// <summary>
        /// It has the same shape as the dashed-draw setter, and the two slots are adjacent.
        /// </summary>
        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property WasInBoard
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        
        // property InBackground
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        
        /// <summary>
        /// The WasInBoard getter above has no setter in this interface, while InBackground gets one
        /// here.
        /// </summary>
        void SetProperty_InBackground([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The layer-kind map is returned as an interface pointer, so the caller receives a
        /// reference to the map and not a copy. A null result arrives as a managed null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        
        /// <summary>
        /// The map is passed as an interface pointer. Passing null reaches the implementation as a
        /// null pointer.
        /// </summary>
        void SetState_LayerKindMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        
        /// <summary>
        /// This getter returns the 16-bit width that SetBitField1 accepts.
        /// </summary>
        ushort GetBitField1();
        
        /// <summary>
        /// This getter returns the 8-bit width that SetBitField2 accepts.
        /// </summary>
        byte GetState_BitField2();
        
        /// <summary>
        /// This getter returns the 16-bit width that SetBitField3 accepts.
        /// </summary>
        ushort GetState_BitField3();
        
        /// <summary>
        /// The save index is a signed 32-bit int, so it can hold -1 and other negative values.
        /// SetState_IndexForSave takes the same type.
        /// </summary>
        int GetState_IndexForSave();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        /// <summary>
        /// As a uint, the ID covers 0 to 4,294,967,295. A native caller that declares it as signed
        /// would see values above 2,147,483,647 as negative.
        /// </summary>
        uint GetState_LocalUniqueID();
        
        /// <summary>
        /// vIndex and vTag are both ushort, so each covers 0 to 65,535. Their setters below take
        /// the same width.
        /// </summary>
        ushort GetState_vIndex();
        
        ushort GetState_vTag();
        
        /// <summary>
        /// The int passes by value. [In] adds nothing to the default direction.
        /// </summary>
        void SetState_IndexForSave([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// The ushort limits the value to 65,535. Larger counts must be narrowed by the caller
        /// before the call.
        /// </summary>
        void SetState_vIndex([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        
        void SetState_vTag([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        
        /// <summary>
        /// The DRC-check flag is a one-byte boolean matching GetState_InDRCCheck.
        /// </summary>
        void SetState_InDRCCheck([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The "Direct" get/set pairs for paste and solder masks sit in their own slots, separate
        /// from the non-Direct pairs declared after GetProperty_DMPrimitive. TMaskExpansionMode
        /// crosses as its underlying integer.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        
        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        
        /// <summary>
        /// The manual expansion is a signed int, so negative values are representable by the
        /// signature.
        /// </summary>
        int GetState_PasteMaskManualExpansionDirect();
        
        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// It mirrors the paste-mask Direct mode getter with the same enum type.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        
        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        
        /// <summary>
        /// It mirrors the paste-mask Direct manual getter with a signed int.
        /// </summary>
        int GetState_SolderMaskManualExpansionDirect();
        
        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// This getter returns the same IPCBDM_Primitive interface that InitAfterCreation and Init
        /// accept, as an interface pointer. A null becomes a managed null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        /// <summary>
        /// The non-Direct mask getters and setters form one run of slots. Getters come before
        /// setters, so the slot order here differs from the paired Direct methods above.
        /// </summary>
        int GetState_PasteMaskExpansion();
        
        int GetState_PasteMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        
        int GetState_SolderMaskExpansion();
        
        int GetState_SolderMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        
        /// <summary>
        /// These non-Direct setters carry no [In]. For by-value arguments that is the default, so
        /// they marshal the same way as the Direct setters that do carry it.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        
        void SetState_PasteMaskManualExpansion(int argValue);
        
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        
        void SetState_SolderMaskExpansion(int argValue);
        
        void SetState_SolderMaskManualExpansion(int argValue);
        
        /// <summary>
        /// This is the last setter of the non-Direct mask run. The enum crosses as its underlying
        /// integer.
        /// </summary>
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        
        // property Enabled
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        
        /// <summary>
        /// Enabled has a plain getter and separate Direct, vNet, vPolygon, vComponent, vCoordinate
        /// and vDimension getters. Each occupies its own slot in that order, followed by the
        /// setters in the same order.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        
        /// <summary>
        /// This getter has the same one-byte boolean return as the other Enabled variants.
        /// </summary>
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
        
        /// <summary>
        /// The Enabled setters follow all of the Enabled getters, in the same variant order as the
        /// getters.
        /// </summary>
        void SetProperty_Enabled([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// This is the Direct variant of the setter, in the slot after SetProperty_Enabled.
        /// </summary>
        void SetProperty_Enabled_Direct([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vNet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// This is the last of the Enabled setters. Its slot is followed by the DynamicDraw
        /// accessors.
        /// </summary>
        void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property DynamicDraw
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        
        /// <summary>
        /// DynamicDraw uses Get_/Set_ prefixes instead of GetProperty_/SetProperty_. Only the names
        /// differ; the marshalling is the same one-byte boolean.
        /// </summary>
        void Set_DynamicDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property UniqueID
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        
        /// <summary>
        /// The string is marshalled as a BSTR. The runtime allocates it for the call and frees it
        /// afterwards. A null string becomes a null BSTR, and an empty string becomes a zero-length
        /// BSTR, so the implementation can see these as different values.
        /// </summary>
        void SetProperty_UniqueID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        // property DrawAsPreview
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        
        /// <summary>
        /// The setter has the same one-byte boolean marshalling as the Get_DrawAsPreview accessor
        /// before it.
        /// </summary>
        void Set_DrawAsPreview([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// A double crosses as an 8-byte IEEE 754 value, returned in a floating-point register and
        /// not through a pointer.
        /// </summary>
        double GetState_PropagationDelay();
        
        /// <summary>
        /// The delay passes by value as 8 bytes, so fractional values are kept.
        /// </summary>
        void SetState_PropagationDelay([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        /// <summary>
        /// This getter has no matching setter in this interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        /// <summary>
        /// The pad owner is typed as the general primitive interface, so the signature does not
        /// restrict it to pads.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        
        /// <summary>
        /// The owner is passed as an interface pointer. A null argument arrives as a null pointer.
        /// </summary>
        void SetState_PadOwner([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// TObjectId crosses as its underlying integer.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        
        /// <summary>
        /// The redraw flag round-trips with SetQueuedForRedraw. Both use one-byte booleans.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        
        /// <summary>
        /// This setter has no [In]. For a by-value bool that is the default, so marshalling is the
        /// same as for setters that carry it.
        /// </summary>
        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        // property InstanceLayer
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        
        /// <summary>
        /// The layer is passed by value as a TV7_LayerWrapper, the same type GetInstance_Layer
        /// returns.
        /// </summary>
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        
        /// <summary>
        /// The colour is returned as a 32-bit unsigned value. This signature does not fix how its
        /// bytes are laid out.
        /// </summary>
        uint GetDRCErrorColor();
        
        /// <summary>
        /// TDRCState crosses as its underlying integer.
        /// </summary>
        RT_PCB.TDRCState GetDRCState();
        
        /// <summary>
        /// This paste-mask enabled pair sits apart from the manual-enabled pair that follows it.
        /// Each has its own one-byte boolean slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        
        void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        
        void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        
        /// <summary>
        /// The use-percent flag chooses between two representations of one setting.
        /// GetState_PasteMaskPercent and its setter carry the percentage as a double.
        /// </summary>
        void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The percentage is a double, while the expansion values above are ints, so fractional
        /// percentages such as 12.5 fit here.
        /// </summary>
        double GetState_PasteMaskPercent();
        
        /// <summary>
        /// The double passes by value as 8 bytes.
        /// </summary>
        void SetState_PasteMaskPercent([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        
        void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The manual percentage is also a double and pairs with
        /// GetState_PasteMaskManualUsePercent.
        /// </summary>
        double GetState_PasteMaskManualPercent();
        
        void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        /// <summary>
        /// The OperState accessors from here on come in adjacent get/set pairs, each getter
        /// directly before its setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        
        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The flags fit in one byte, so at most eight independent bits can be stored through this
        /// accessor.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        
        void SetOperState_SelectionMemoryFlags(byte argValue);
        
        /// <summary>
        /// The connected primitives are exposed as interface pointers. The back and forward getters
        /// each come before their own setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        
        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        
        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The connective node is a raw pointer with no reference counting from the runtime. The
        /// getter's nint and the setter's IntPtr are the same type, so a value round-trips
        /// unchanged.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        
        /// <summary>
        /// The preview colour is a uint. SetState_Preview takes its argColor as a uint too, so a
        /// value read here can be passed there without conversion.
        /// </summary>
        uint GetOperState_PreviewColor();
        
        void SetOperState_PreviewColor(uint argValue);
        
        /// <summary>
        /// A float crosses as a 4-byte IEEE value. SetState_Preview's argOpacity uses the same
        /// type.
        /// </summary>
        float GetOperState_PreviewOpacity();
        
        void SetOperState_PreviewOpacity(float argValue);
        
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent accessors all use
        /// IGroupImplementation, so the signatures alone do not stop one group being passed where
        /// another kind is meant.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        
        void SetOperState_vPolygon([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        
        void SetOperState_vComponent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        
        void SetOperState_vCoordinate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        
        void SetOperState_vDimension([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        
        void SetOperState_vLibComponent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        /// <summary>
        /// The FFPGAPin value is a raw pointer and is passed without marshalling or reference
        /// counting.
        /// </summary>
        nint GetOperState_FFPGAPin();
        
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        
        /// <summary>
        /// The sub-polygon index is a signed int, so a negative value such as -1 can be passed.
        /// </summary>
        int GetOperState_SubPolyIndex();
        
        void SetOperState_SubPolyIndex(int argValue);
        
        /// <summary>
        /// The deletion and touch timestamps are uint, so each covers 0 to 4,294,967,295. Unchecked
        /// arithmetic on such a value wraps from 4,294,967,295 back to 0.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        
        void SetOperState_DeletionTimestamp(uint argValue);
        
        uint GetOperState_TouchTimestamp();
        
        void SetOperState_TouchTimestamp(uint argValue);
        
        /// <summary>
        /// The violations container comes back as an interface pointer to the container itself.
        /// Callers share it and do not receive a copy.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        
        /// <summary>
        /// The container is passed as an interface pointer. A null argument arrives as a null
        /// pointer.
        /// </summary>
        void SetOperState_Violations([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        
        /// <summary>
        /// The shared-union value is an RT_PCB interface, not one of the Datalib0_intf types used
        /// by the neighbouring accessors.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        
        void SetOperState_vSharedUnion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        
        /// <summary>
        /// The owner of the shared union is typed as the general primitive interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        
        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        // property VNext
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        /// <summary>
        /// VNext, VPrev and VTail have their getters grouped together, with GetProperty_3DData
        /// placed between the getters and the setters. This fixes the slot order native callers
        /// must follow.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        /// <summary>
        /// The 3D data getter sits between the link getters and the link setters in slot order. It
        /// has no setter in this interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        
        /// <summary>
        /// The link setters take general primitive interface pointers. A null argument is passed
        /// through as a null pointer.
        /// </summary>
        void SetProperty_VNext([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VPrev([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VTail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The net accessors come after the VNext block and are not grouped with the other
        /// OperState group accessors.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        void SetOperState_vNet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        /// <summary>
        /// The union index is a signed int, paired with SetOperState_UnionIndex.
        /// </summary>
        int GetOperState_UnionIndex();
        
        void SetOperState_UnionIndex(int argValue);
        
        /// <summary>
        /// The creation timestamp shares the uint range of the deletion and touch timestamps.
        /// </summary>
        uint GetOperState_CreationTimestamp();
        
        void SetOperState_CreationTimestamp(uint argValue);
        
        /// <summary>
        /// TKeepoutRestrictionsSet crosses by value in whatever layout the RT_PCB type defines.
        /// InKeepoutRestriction takes the same type, so a value read here can be passed there.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.InAttribute()] RT_PCB.TKeepoutRestrictionsSet argValue);
        
        /// <summary>
        /// Get_KeepoutEnabled returns a one-byte boolean and has no setter in this interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        
        /// <summary>
        /// The expression index is an unchecked int, and the result is a one-byte boolean. Both
        /// pass by value.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        
        /// <summary>
        /// Two separate booleans come back: the method's return value and argExpressionResult, each
        /// one byte. Because the result is an out parameter, the caller need not set it beforehand.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        
        /// <summary>
        /// The clear call reports a one-byte boolean of its own. This signature gives no reason for
        /// that result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        
        void SwapLayerPairsForCustomMaskLayers();
        
        /// <summary>
        /// The export and import for the custom pad shape both take the same IParameterList type.
        /// The list is passed as an interface pointer, so the callee can read from and write to the
        /// caller's list object.
        /// </summary>
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Init takes the same IPCBDM_Primitive interface as the second InitAfterCreation overload,
        /// but has its own slot.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        /// <summary>
        /// BeginModify, CheckBeginModify, CancelModify and CheckCancelModify each take one one-byte
        /// flag. EndModify and CheckEndModify instead take a raw event-data pointer.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        
        /// <summary>
        /// argEventData is a native-sized integer. The runtime passes it through as an address
        /// value, without marshalling or checking what it points to.
        /// </summary>
        void EndModify([System.Runtime.InteropServices.InAttribute()] nint argEventData);
        
        void CancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// This method takes two one-byte flags, finish first and pop second. Swapping the
        /// arguments at a call site still compiles because both are bool.
        /// </summary>
        void EndCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// The Check variants repeat the signatures of their plain counterparts, each in its own
        /// slot.
        /// </summary>
        void CheckBeginModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        
        void CheckCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// The argument order matches EndCancelModify: the finish flag first, then the pop flag.
        /// </summary>
        void CheckEndOrCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndModify([System.Runtime.InteropServices.InAttribute()] nint argEventData);
        
        /// <summary>
        /// This method takes the same TCopyMode as Replicate but returns the primitive interface,
        /// so the two cannot share a slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        void SetState_Default();
        
        /// <summary>
        /// The location can be read whole through the wrapper or one coordinate at a time through
        /// Getstate_x and Getstate_y, which return plain ints.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        
        int Getstate_x();
        
        int Getstate_y();
        
        /// <summary>
        /// The setter takes the same wrapper type that GetState_Location returns. Setstate_x and
        /// Setstate_y set single coordinates.
        /// </summary>
        void SetState_Location([System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argLocation);
        
        void Setstate_x(int argx);
        
        void Setstate_y(int argy);

        /// <summary>
        /// The hit point passes as two ints by value. The one-byte boolean return is the only
        /// result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        
        /// <summary>
        /// The count is a signed int, unrelated by signature to the container returned by
        /// GetOperState_Violations.
        /// </summary>
        int ViolationCount();

        /// <summary>
        /// Each bounding-rectangle variant follows the GetState_BoundingRectangle pattern of four
        /// ref ints. The caller must initialise the variables before the call.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// Unlike the void variants, this one also returns a one-byte boolean, so the caller learns
        /// about the layer through the return value as well as through the four ref ints.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// The BSTR returned by the callee is converted to a managed string. The marshaller then
        /// frees it, so the caller has no native memory to release.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// The graphical interface is taken as an untyped object marshalled as IUnknown.
        /// TChangeScope comes back as its underlying integer.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        
        /// <summary>
        /// PreProcess and PostProcess bracket Import_FromUser_Execute in slot order. Neither takes
        /// arguments nor returns a value.
        /// </summary>
        void Import_FromUser_PreProcess();
        
        /// <summary>
        /// It has the same signature as Import_FromUser.
        /// Import_FromUser_Execute_IRuleImplementation further down adds an argForceDialog flag.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PostProcess();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        void RepositionInSpatialTree();
        
        /// <summary>
        /// SetState_XSizeYSize returns a one-byte boolean, while SetState_LayersUsed below returns
        /// nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        void SetState_LayersUsed();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        
        void On_RegisterWithPrimaryWarehouse();
        
        void On_CancelPrimaryWarehouseRegistration();
        
        /// <summary>
        /// Both spatial-warehouse methods receive the board as a general primitive interface
        /// pointer. The primary-warehouse pair takes no argument.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// argCoordinates is a ref interface pointer. The native side receives the address of the
        /// caller's variable, so the callee can store a different collection, or null, in it. The
        /// caller must check the variable after the call and not assume it still holds the object
        /// it passed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// The rectangle filter is passed by value with [In], alongside the same ref collection
        /// variable as FillCoordinateCollection.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        
        /// <summary>
        /// The anchor variants follow the same ref-collection pattern as the coordinate fills.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        
        /// <summary>
        /// The hot-spot fill also uses a ref collection, so the collection the caller ends up with
        /// may not be the one it passed in.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// The query point passes by value. The hot spot comes back through two ref ints, and the
        /// one-byte return is a separate result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        
        /// <summary>
        /// It has the same shape as ClosestHotSpot but reports an anchor coordinate.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        
        /// <summary>
        /// Only one ref int comes back here: an anchor index, not a coordinate.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        
        /// <summary>
        /// This method takes the index form that ClosestAnchor_Index produces and writes the
        /// coordinates through two ref ints.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        
        void HighLight();
        
        void ConnectivelyInValidate();
        
        void HideNetConnects();
        
        void ShowNetConnects();
        
        void HideNetJumpers();
        
        void ShowNetJumpers();

        /// <summary>
        /// The parameter list is an interface pointer. The one-byte return is the method's only
        /// status.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two ints. At a call site,
        /// nothing in the types separates an offset from an absolute position.
        /// </summary>
        void FreeRotate(int argx, int argy);
        
        void MoveByXY(int argx, int argy);
        
        void FastMoveByXY(int argx, int argy);
        
        void MoveToXY(int argx, int argy);
        
        /// <summary>
        /// The angle is a double. Its unit is not fixed by this signature.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        
        /// <summary>
        /// The axis is a plain int and the operation is a TMirrorOperation enum. Both pass by
        /// value.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_SwapLayerPairs();
        
        /// <summary>
        /// The centre comes first as two ints, then the angle as a double, matching the argument
        /// order of SetState_RotateBy.
        /// </summary>
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        /// <summary>
        /// The drag test takes a point as two ints and returns a one-byte boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        // property Identifier
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();

        // property DescriptorString
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        
        // property DetailString
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        
        // property Handle
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        
        /// <summary>
        /// The layer wrapper passes by value. [In] adds nothing for a by-value argument.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.InAttribute()] RT_PCB.TV7_LayerWrapper argLayer);
        
        void ResetIndex();
        
        // property ShortDescriptorString
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        
        /// <summary>
        /// Unversioned import/export comes first. Then come the Version4, Version6 and Version7
        /// pairs, then RequiredParamterSpace, and last the Version3 pair, so slot order does not
        /// follow version number.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version4([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version4([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version6([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version6([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version7([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version7([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// This returns a plain int, placed between the Version7 export and the Version3 import in
        /// slot order.
        /// </summary>
        int RequiredParamterSpace();
        
        void Import_FromParameters_Version3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Unlike the other export methods, the Version3 export returns a one-byte boolean. Callers
        /// of this slot must read a result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// The flag crosses as one byte. The transformed primitive comes back as an interface
        /// pointer that may be null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        
        void RevertPadTransformation();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        /// <summary>
        /// The mask layer is passed by value. MaskExpansion returns an int, and HasMaskExpansion
        /// below answers with a one-byte boolean for the same layer argument.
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
        /// The container argument is [In], but it is an interface pointer. The callee can still add
        /// or remove items through the container's own methods, and those changes are visible to
        /// the caller. Only the pointer itself is not copied back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        
        /// <summary>
        /// This is the same container pattern as GetTouchingTracksArcs, with the layer passed by
        /// value after it.
        /// </summary>
        void GetTouchedPadVia([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The calculated getters return plain ints, except Topology, PasteMaskEnabled and
        /// PowerPlaneConnectStyle, which return an enum, a one-byte boolean and an enum.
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
        /// The percentage goes in as a double and the expansion comes back as an int. Many
        /// percentages can map to one int, so converting back with
        /// GetState_MaskPercentageFromExpansionOnLayer need not return the original percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        
        /// <summary>
        /// This is the reverse of the method above: an int expansion in and a double percentage
        /// out, for the same layer.
        /// </summary>
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take identical one-byte booleans in
        /// separate slots. A caller must choose the slot it means.
        /// </summary>
        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        
        /// <summary>
        /// PrimUsed, DRCError, the MiscFlag trio and the other flag getters below each have a
        /// one-byte boolean getter. Most are followed directly by a setter of the same width.
        /// </summary>
        void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        
        /// <summary>
        /// The DRC flag is set through SetRealTimeDRCError, whose name differs from the DRCError
        /// getter above.
        /// </summary>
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
        /// The tenting flag has plain, top and bottom variants. Each has its own get/set pair of
        /// one-byte booleans in that order.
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
        
        /// <summary>
        /// The test-point flags come in top and bottom pairs. The assembly test-point pairs follow
        /// them with the same shape.
        /// </summary>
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
        /// IsGroup has no setter, while IsKeepout below has one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        
        void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// IsSmartUnion, like IsGroup, is read-only through this interface.
        /// </summary>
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
        /// InBoard through InPolygonUnshelving form a run of get/set pairs with matching one-byte
        /// booleans.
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
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        
        /// <summary>
        /// The file-format version crosses as its underlying integer. The answer is a one-byte
        /// boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        
        /// <summary>
        /// The highlight colour is a uint, the same width as the DRC error and preview colours.
        /// </summary>
        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as group interfaces. The logical
        /// differential pair comes back as a primitive interface.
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
        /// The origin coordinates are signed ints, one call each.
        /// </summary>
        int GetBoardOriginX();
        
        int GetBoardOriginY();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        
        /// <summary>
        /// CreateHandle and DestroyHandle take no arguments. HandleNeeded before them returns a
        /// one-byte boolean.
        /// </summary>
        void CreateHandle();
        
        void DestroyHandle();
        
        void ResetUniqueIds();
        
        void ResetGuids();

        /// <summary>
        /// All eight arguments pass by value: a one-byte flag, a uint colour, a float opacity, two
        /// ints and three floats. Swapping argSX, argSY or argSZ at a call site compiles silently
        /// because they share a type.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The net list container is passed as an interface pointer, so anything the callee adds
        /// goes into the caller's container.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();
        
        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo and SameAs further down both take one primitive interface and return a
        /// one-byte boolean, each in its own slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        /// <summary>
        /// The forbidden layers come back as an interface pointer to a layer set.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        
        /// <summary>
        /// The map is passed before the kind and the board.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// This method takes the board first and the map second, the reverse of
        /// TryReplaceLayerByKindMap. It returns nothing instead of a boolean.
        /// </summary>
        void TryReplaceLayerByLayer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        /// <summary>
        /// This takes the same restrictions-set type that GetProperty_KeepoutRestrictions returns.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        void ApplyPadSpecificProperties([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();

        void NewSharedUnion();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        /// <summary>
        /// The procedure object is passed as an IProcPrimitive interface pointer.
        /// </summary>
        void ExpandPrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        
        /// <summary>
        /// HandleBeforeClear and HandleClear are adjacent slots, and neither takes arguments.
        /// </summary>
        void HandleBeforeClear();
        
        void HandleClear();
        
        /// <summary>
        /// Both scope expressions are BSTRs. A null managed string becomes a null BSTR and an empty
        /// one becomes a zero-length BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        
        void SetProperty_Scope1Expression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        void SetProperty_Scope2Expression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        /// <summary>
        /// The rule object from the rule system comes back as an interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        
        void SetProperty_RSRule([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        
        /// <summary>
        /// TmpPriority is a ushort, the same width that Priority() returns.
        /// </summary>
        ushort GetProperty_TmpPriority();
        
        void SetProperty_TmpPriority([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        
        void SetProperty_DRCEnabled([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Comment();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        
        /// <summary>
        /// TRuleLayerKind crosses as its underlying integer.
        /// </summary>
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        
        /// <summary>
        /// The passed count is a signed int with a matching setter further down.
        /// </summary>
        int GetProperty_PassedCount();
        
        void SetProperty_Comment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        void SetProperty_DefinedByLogicalDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_IsAdvanced([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_LayerKind([System.Runtime.InteropServices.InAttribute()] RT_PCB.TRuleLayerKind argValue);
        
        void SetProperty_Name([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        void SetProperty_PassedCount([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// The rule data travels as a single BSTR in both directions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Data();
        
        void SetState_Data([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        
        void SetProperty_RuleEnabled([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        
        void SetProperty_CustomRuleSetId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        
        void SetProperty_CustomRuleSetName_ImportExport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        /// <summary>
        /// The source rule is typed as IRuleImplementation, the base rule interface, so any rule
        /// implementation can be passed.
        /// </summary>
        void Initialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        
        /// <summary>
        /// ScopeKindIsValid and ScopeKindFrameIsValid take the same TScopeKind argument and return
        /// one-byte booleans.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
        
        RT_PCB.TUnit GetDisplayUnit();
        
        ushort Priority();
        
        /// <summary>
        /// TRuleSet passes by reference with no [In]. After the call, the caller's variable holds
        /// whatever the callee left in it.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        /// <summary>
        /// [In] on this ref parameter limits marshalling to the inbound direction, unlike
        /// BeginChange. For a type that has to be copied across, changes made by the callee are not
        /// copied back.
        /// </summary>
        void EndChange([System.Runtime.InteropServices.InAttribute()] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        
        /// <summary>
        /// Scope1Includes and Scope2Includes each test one primitive. SubscopeMatches and
        /// CheckBinaryScope take two, and CheckUnaryScope takes one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope1Includes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope2Includes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SubscopeMatches([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckBinaryScope([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckUnaryScope([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        int GetState_CollisionExpansion();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        
        /// <summary>
        /// The descriptor methods that take two primitives pass both as interface pointers. Null
        /// for either reaches the implementation as a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        /// <summary>
        /// The violation is typed as IViolationImplementation, the only use of that interface here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        
        /// <summary>
        /// This overload-like accessor takes an int index and two RT_PCB.IPCB_Primitive pointers,
        /// not the Datalib0_intf primitive interface used by GetGridEntry1Value to
        /// GetGridEntry4Value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        
        /// <summary>
        /// The force-dialog flag is an extra one-byte boolean compared with
        /// Import_FromUser_Execute. Each method has its own slot.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argForceDialog);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        /// <summary>
        /// The check result comes back as a container interface pointer. A null result becomes a
        /// managed null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        void ResetCache();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSearchKeywords();
        
        /// <summary>
        /// TNetScope and TRuleKind cross as their underlying integers, with setters directly after
        /// their getters.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();
        
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);
        
        RT_PCB.TRuleKind GetProperty_RuleKind();
        
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
        
        /// <summary>
        /// The parameter list is filled through its interface pointer, with the two primitives
        /// passed after it.
        /// </summary>
        void FillHighlightParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void ResetScope1Evaluator();
        
        void ResetScope2Evaluator();
        
        /// <summary>
        /// The post index is an unchecked int. Reset and update exist separately for scope 1 and
        /// scope 2.
        /// </summary>
        void UpdateScope1Evaluator(int argPostIndex);
        
        void UpdateScope2Evaluator(int argPostIndex);
        
        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitives.
        /// A native caller must use the matching slot for each.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry0Value();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry1Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry2Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry3Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry4Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry5Value();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry6Value();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry7Value();
        
        /// <summary>
        /// The maximum is an 8-byte double. SetState_Maxismum below takes the same type, so a value
        /// read here round-trips without conversion.
        /// </summary>
        double GetState_Maximum();
        
        /// <summary>
        /// This is the last slot in the interface. A member added below it leaves every existing
        /// slot offset unchanged.
        /// </summary>
        void SetState_Maxismum([System.Runtime.InteropServices.InAttribute()] double argValue);
    }
}
