/*
 * Declares, for COM interop, the vtable contract of an object that combines contained-object,
 * primitive and rule operations, with the rule-specific members such as scope expressions, grid
 * entries and the routing priority accessors at the end. The interface derives from four other
 * interfaces, but under .NET COM interop a base interface's members are not laid into this
 * interface's vtable. So every member reached through this interface's IID has to be declared
 * here, and its position in the list fixes its slot. Many members come as getter and setter pairs
 * over one value. With no PreserveSig, each call returns an HRESULT across the boundary. A failing
 * HRESULT surfaces in managed code as an exception, and a declared return value travels as a
 * trailing [out, retval] pointer.
 */
namespace Rule_RoutingPriority_intf
{
    /// <summary>
    /// The Guid is the IID that QueryInterface matches on, so changing it stops existing callers or
    /// implementers from finding this interface. InterfaceIsIUnknown starts the vtable with
    /// QueryInterface, AddRef and Release in slots 0 to 2 and gives it no IDispatch entries. The
    /// members below can therefore be reached only early-bound through their slots, never by name
    /// at run time.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(true)]
    [global::System.Runtime.InteropServices.Guid("c29ad325-bb10-5eb4-abaf-2f0853b27f12")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRoutingPriorityRuleImplementation : global::ContainedObject_intf.IContainedObjectImplementation, global::Rule_Abstract_intf.IRuleImplementation, global::BaseImplementation_intf.IBaseImplementation, global::Datalib0_intf.IPrimitiveImplementation
    {
        
        
        /// <summary>
        /// This is slot 3, the first one after the three IUnknown slots. nint is pointer-sized: 4
        /// bytes in a 32-bit process and 8 in a 64-bit one. The marshaler passes it as a raw value
        /// with no reference counting or lifetime handling, so whatever it points at is managed
        /// entirely by the code that created it.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        
        /// <summary>
        /// Slot 4. The pointer-sized value is handed across exactly as given; nothing is copied,
        /// AddRef'd or checked on the way.
        /// </summary>
        void SetNativeWrapper(
                    nint argValue);
        
        
        /// <summary>
        /// Slot 5. UnmanagedType.Interface on an object return makes the marshaler expect a COM
        /// interface pointer rather than the default VARIANT, so the other side must hand back an
        /// interface pointer. A null pointer arrives as a null reference.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        
        /// <summary>
        /// Slot 6. The object crosses as an in-only interface pointer that is valid for the call.
        /// Under COM reference rules, a callee that keeps it afterwards has to AddRef it itself.
        /// </summary>
        void SetManagedWrapper(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        
        
        /// <summary>
        /// Slot 7. UnmanagedType.I1 sends the flag as one byte. Without it, COM interop would
        /// marshal bool as a two-byte VARIANT_BOOL with true as -1, and the other side would read a
        /// value of the wrong width.
        /// </summary>
        void DoDispose(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        
        /// <summary>
        /// Slot 8. Natively this is HRESULT GetProperty_LastState(IContainedObjectImplementation**
        /// retval); the managed return value is read from that trailing pointer after a successful
        /// HRESULT.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        
        /// <summary>
        /// Slot 9. This is a raw pointer-sized value with the same pass-through behaviour as the
        /// native wrapper handle; the marshaler gives it no meaning.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        
        
        /// <summary>
        /// Slot 10. The setter follows its getter directly; moving either one would shift every
        /// slot below it.
        /// </summary>
        void SetProperty_vQuadTreeNode(
                    [global::System.Runtime.InteropServices.In] nint argValue);
        
        
        /// <summary>
        /// Slot 11. The copy mode is passed by value before the result pointer, so natively this is
        /// HRESULT Replicate(TCopyMode, IContainedObjectImplementation** retval).
        /// Replicate_IPrimitiveImplementation, declared much further down, is a separate slot with
        /// a different return interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(
                    global::RT_PCB.TCopyMode argCopyMode);
        
        
        /// <summary>
        /// Slot 12. Both arguments go one way only. The target object is passed in as an interface
        /// pointer together with a copy mode, and nothing is returned but the HRESULT.
        /// </summary>
        void CopyTo(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP,
                    global::RT_PCB.TCopyMode argCopyMode);
        
        
        /// <summary>
        /// Slot 13. With no parameters and no result, natively this is just HRESULT
        /// PushSelfOnly(this), so a failure can only be seen as an exception in managed code.
        /// </summary>
        void PushSelfOnly();
        
        
        /// <summary>
        /// Slot 14. The copy mode is the only argument and is passed by value as its underlying
        /// integer type.
        /// </summary>
        void PushState(
                    global::RT_PCB.TCopyMode argCopyMode);
        
        
        /// <summary>
        /// Slot 15. This is a parameterless call that reports nothing but its HRESULT.
        /// </summary>
        void PopState();
        
        
        /// <summary>
        /// Slot 16. This is a parameterless call; its effect, if any, can only be observed through
        /// the other accessors.
        /// </summary>
        void ClearLastState();
        
        
        /// <summary>
        /// Slot 17. Each ref int crosses as an int* pointer to the caller's variable, since int is
        /// blittable. C# requires all four variables to be definitely assigned before the call, and
        /// whatever the callee writes is visible on return. For example, four variables set to 0
        /// may come back holding the rectangle's low and high X and Y.
        /// </summary>
        void GetState_BoundingRectangle(
                    ref int argLowX,
                    ref int argLowY,
                    ref int argHighX,
                    ref int argHighY);
        
        
        /// <summary>
        /// Slot 18. This returns the rectangle as a single value through the retval pointer,
        /// instead of through four by-ref integers like the slot before it.
        /// </summary>
        global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        
        /// <summary>
        /// Slots 19 and 20 are two overloads with the same name. COM interop gives each overload
        /// its own consecutive slot in declaration order, so the parameterless one is slot 19 and
        /// the one below is slot 20.
        /// </summary>
        void InitAfterCreation();
        
        
        /// <summary>
        /// Slot 20. The data-model primitive is passed in as an interface pointer for the duration
        /// of the call.
        /// </summary>
        void InitAfterCreation(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        
        /// <summary>
        /// The owner board is returned as the generic primitive interface, and a null pointer
        /// returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        
        
        /// <summary>
        /// This is the setter paired with the getter just above. The value goes in as an interface
        /// pointer only, so the callee keeps it only if it AddRefs it.
        /// </summary>
        void SetInstance_OwnerBoard(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// System.Guid is a blittable 16-byte struct with the same layout as a native GUID, so it
        /// is written straight into the retval buffer.
        /// </summary>
        global::System.Guid GetGuid();
        
        
        /// <summary>
        /// The 16-byte GUID is passed by value as an in-only argument.
        /// </summary>
        void SetGuid(
                    [global::System.Runtime.InteropServices.In] global::System.Guid argGuid);
        
        
        /// <summary>
        /// The mask is a 16-bit unsigned value, range 0 to 65535. Its getter, GetBitField1, is
        /// declared much further down, so the pair does not occupy adjacent slots.
        /// </summary>
        void SetBitField1(
                    ushort argMask);
        
        
        /// <summary>
        /// This mask is a single byte, range 0 to 255, unlike its neighbours, which are 16-bit. The
        /// matching getter is GetState_BitField2.
        /// </summary>
        void SetBitField2(
                    byte argMask);
        
        
        /// <summary>
        /// This is a 16-bit mask; its getter is GetState_BitField3, declared further down.
        /// </summary>
        void SetBitField3(
                    ushort argMask);
        
        
        /// <summary>
        /// The memory index is passed as a 32-bit int and the answer returns as a one-byte flag.
        /// Natively this is HRESULT(int, byte* retval).
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
                    int argMemoryIndex);
        
        
        /// <summary>
        /// The index comes first and the one-byte value second, matching the order of the getter's
        /// index argument.
        /// </summary>
        void SetProperty_InSelectionMemory(
                    int argMemoryIndex,
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This returns a one-byte boolean; removing the I1 return attribute would change the
        /// expected width to two bytes.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        
        
        /// <summary>
        /// This is the in-only one-byte setter paired with the getter above.
        /// </summary>
        void SetProperty_IsPreRoute(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// The two DanglingEnd getters are declared before their two setters, so the slot order is
        /// getter 1, getter 2, setter 1, setter 2. Regrouping them would renumber the slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        
        /// <summary>
        /// This is the second getter of the pair; it takes the slot right after the first.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        
        
        /// <summary>
        /// This is the setter for end 1; it comes after both getters.
        /// </summary>
        void SetProperty_DanglingEnd1(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the setter for end 2 and closes the group of four slots.
        /// </summary>
        void SetProperty_DanglingEnd2(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This draw flag returns as a single byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        
        
        /// <summary>
        /// This is the one-byte in-only setter for the dashed-draw flag.
        /// </summary>
        void SetProperty_ForceHollowDashedDraw(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This hatched-draw flag returns as a single byte and has its own slot separate from the
        /// dashed one.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        
        
        /// <summary>
        /// This is the setter paired with the hatched-draw getter above.
        /// </summary>
        void SetProperty_ForceHollowHatchedDraw(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// Only a getter is declared for this flag in this interface; no matching setter slot
        /// exists here.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        
        
        /// <summary>
        /// This returns a one-byte flag; its setter follows directly.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        
        
        /// <summary>
        /// This is the setter for the background flag above.
        /// </summary>
        void SetProperty_InBackground(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// The layer-kind map crosses as an interface pointer; a null pointer returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        
        
        /// <summary>
        /// The map is passed in only; a callee that wants to keep it has to AddRef it.
        /// </summary>
        void SetState_LayerKindMap(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
        
        
        /// <summary>
        /// This is the 16-bit getter for the mask written by SetBitField1. Its name has no State_
        /// prefix, unlike the other two bit-field getters.
        /// </summary>
        ushort GetBitField1();
        
        
        /// <summary>
        /// This single-byte getter pairs with SetBitField2.
        /// </summary>
        byte GetState_BitField2();
        
        
        /// <summary>
        /// This 16-bit getter pairs with SetBitField3.
        /// </summary>
        ushort GetState_BitField3();
        
        
        /// <summary>
        /// This is a signed 32-bit int, so it can carry negative values, unlike the unsigned ID
        /// below.
        /// </summary>
        int GetState_IndexForSave();
        
        
        /// <summary>
        /// This flag returns as one byte; its setter is declared a few slots further down.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        
        /// <summary>
        /// This is an unsigned 32-bit value, range 0 to 4294967295, returned through the retval
        /// pointer.
        /// </summary>
        uint GetState_LocalUniqueID();
        
        
        /// <summary>
        /// This returns a 16-bit unsigned value; its setter, SetState_vIndex, is declared a few
        /// slots below.
        /// </summary>
        ushort GetState_vIndex();
        
        
        /// <summary>
        /// This is a 16-bit unsigned getter; its setter is SetState_vTag.
        /// </summary>
        ushort GetState_vTag();
        
        
        /// <summary>
        /// The setters for the index, vIndex, vTag and InDRCCheck come as a block after their
        /// getters, so each pair is split across the vtable.
        /// </summary>
        void SetState_IndexForSave(
                    [global::System.Runtime.InteropServices.In] int argValue);
        
        
        /// <summary>
        /// This writes the 16-bit value read by GetState_vIndex.
        /// </summary>
        void SetState_vIndex(
                    [global::System.Runtime.InteropServices.In] ushort argValue);
        
        
        /// <summary>
        /// This writes the 16-bit value read by GetState_vTag.
        /// </summary>
        void SetState_vTag(
                    [global::System.Runtime.InteropServices.In] ushort argValue);
        
        
        /// <summary>
        /// This is the one-byte setter for the flag returned by GetState_InDRCCheck.
        /// </summary>
        void SetState_InDRCCheck(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// An enum crosses as its underlying integer type, so the other side must use the same
        /// width. This Direct variant has its own slot, separate from
        /// GetState_PasteMaskExpansionMode below.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        
        
        /// <summary>
        /// This setter for the Direct mode is passed in only by value.
        /// </summary>
        void SetState_PasteMaskExpansionModeDirect(
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        
        
        /// <summary>
        /// This is a signed 32-bit value. It is a separate slot from
        /// GetState_PasteMaskManualExpansion, which is declared further down.
        /// </summary>
        int GetState_PasteMaskManualExpansionDirect();
        
        
        /// <summary>
        /// This is the setter paired with the Direct manual expansion getter.
        /// </summary>
        void SetState_PasteMaskManualExpansionDirect(
                    [global::System.Runtime.InteropServices.In] int argValue);
        
        
        /// <summary>
        /// The solder-mask Direct mode follows the same layout as the paste-mask one, as an enum
        /// passed as its underlying integer.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        
        
        /// <summary>
        /// This is the setter for the solder-mask Direct mode.
        /// </summary>
        void SetState_SolderMaskExpansionModeDirect(
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TMaskExpansionMode argValue);
        
        
        /// <summary>
        /// This is a signed 32-bit Direct value for the solder mask.
        /// </summary>
        int GetState_SolderMaskManualExpansionDirect();
        
        
        /// <summary>
        /// This is the setter paired with the getter above.
        /// </summary>
        void SetState_SolderMaskManualExpansionDirect(
                    [global::System.Runtime.InteropServices.In] int argValue);
        
        
        /// <summary>
        /// This returns the data-model primitive interface; a null pointer comes back as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        
        /// <summary>
        /// The six non-Direct getters for expansion, manual expansion and mode, first for paste and
        /// then for solder mask, are declared as one block. Their six setters follow as a second
        /// block.
        /// </summary>
        int GetState_PasteMaskExpansion();
        
        
        /// <summary>
        /// This is the paste-mask manual expansion getter, a signed 32-bit value.
        /// </summary>
        int GetState_PasteMaskManualExpansion();
        
        
        /// <summary>
        /// This getter returns an enum as its underlying integer type.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        
        
        /// <summary>
        /// This is the solder-mask expansion getter, a signed 32-bit value.
        /// </summary>
        int GetState_SolderMaskExpansion();
        
        
        /// <summary>
        /// This is the solder-mask manual expansion getter.
        /// </summary>
        int GetState_SolderMaskManualExpansion();
        
        
        /// <summary>
        /// This is the solder-mask mode getter; it is the last slot of the getter block.
        /// </summary>
        global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        
        
        /// <summary>
        /// This starts the setter block, in the same order as the getters above. These setters have
        /// no [In], but for a value passed by value that is already the marshaling direction.
        /// </summary>
        void SetState_PasteMaskExpansion(
                    int argValue);
        
        
        /// <summary>
        /// This is the setter for paste-mask manual expansion.
        /// </summary>
        void SetState_PasteMaskManualExpansion(
                    int argValue);
        
        
        /// <summary>
        /// This is the setter for paste-mask mode, passed as its underlying integer.
        /// </summary>
        void SetState_PasteMaskExpansionMode(
                    global::RT_PCB.TMaskExpansionMode argValue);
        
        
        /// <summary>
        /// This is the setter for solder-mask expansion.
        /// </summary>
        void SetState_SolderMaskExpansion(
                    int argValue);
        
        
        /// <summary>
        /// This is the setter for solder-mask manual expansion.
        /// </summary>
        void SetState_SolderMaskManualExpansion(
                    int argValue);
        
        
        /// <summary>
        /// This is the setter for solder-mask mode and the last slot of the block.
        /// </summary>
        void SetState_SolderMaskExpansionMode(
                    global::RT_PCB.TMaskExpansionMode argValue);
        
        
        /// <summary>
        /// Seven one-byte getters, plain, Direct and five v-prefixed ones, are declared together,
        /// followed by their seven setters in the same order.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        
        
        /// <summary>
        /// This is the Direct variant of the enabled flag and has its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        
        
        /// <summary>
        /// This is the net variant of the enabled flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        
        
        /// <summary>
        /// This is the polygon variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        
        
        /// <summary>
        /// This is the component variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        
        
        /// <summary>
        /// This is the coordinate variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        
        
        /// <summary>
        /// This is the dimension variant, the last of the seven getters.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        
        
        /// <summary>
        /// This starts the seven setters, in the same order as the getters; each takes a one-byte
        /// flag.
        /// </summary>
        void SetProperty_Enabled(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the setter for the Direct variant.
        /// </summary>
        void SetProperty_Enabled_Direct(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the setter for the net variant.
        /// </summary>
        void SetProperty_Enabled_vNet(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the setter for the polygon variant.
        /// </summary>
        void SetProperty_Enabled_vPolygon(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the setter for the component variant.
        /// </summary>
        void SetProperty_Enabled_vComponent(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the setter for the coordinate variant.
        /// </summary>
        void SetProperty_Enabled_vCoordinate(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the setter for the dimension variant.
        /// </summary>
        void SetProperty_Enabled_vDimension(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This getter is named with a bare Get_ prefix and returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        
        
        /// <summary>
        /// This is the setter paired with Get_DynamicDraw.
        /// </summary>
        void Set_DynamicDraw(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// The string returns as a BSTR allocated by the callee. The marshaler copies it into a
        /// managed string and frees the BSTR, so neither side keeps the native buffer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        
        
        /// <summary>
        /// The managed string is converted to a BSTR for the call and freed afterwards, so a callee
        /// that wants to keep the text must copy it.
        /// </summary>
        void SetProperty_UniqueID(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// This getter returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        
        
        /// <summary>
        /// This is the setter paired with Get_DrawAsPreview.
        /// </summary>
        void Set_DrawAsPreview(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is an 8-byte double passed by value.
        /// </summary>
        double GetState_PropagationDelay();
        
        
        /// <summary>
        /// This is the in-only double setter for the value above.
        /// </summary>
        void SetState_PropagationDelay(
                    [global::System.Runtime.InteropServices.In] double argValue);
        
        
        /// <summary>
        /// This is a read-only one-byte flag; no setter is declared in this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        
        /// <summary>
        /// This returns the pad owner as the primitive interface; a null pointer returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        
        
        /// <summary>
        /// This is the in-only interface setter for the pad owner.
        /// </summary>
        void SetState_PadOwner(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// This returns an object ID value through the retval pointer.
        /// </summary>
        global::RT_PCB.TObjectId GetInstance_ObjectID();
        
        
        /// <summary>
        /// This getter returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        
        
        /// <summary>
        /// This setter has no [In], which changes nothing for a one-byte value passed by value.
        /// </summary>
        void SetQueuedForRedraw(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// The layer wrapper is returned by value through the retval pointer.
        /// </summary>
        global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        
        
        /// <summary>
        /// This setter passes the layer wrapper by value.
        /// </summary>
        void SetInstance_Layer(
                    global::RT_PCB.TV7_LayerWrapper argValue);
        
        
        /// <summary>
        /// This is a read-only flag in this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        
        
        /// <summary>
        /// This is an unsigned 32-bit value; the interface does not define how it is encoded.
        /// </summary>
        uint GetDRCErrorColor();
        
        
        /// <summary>
        /// This returns a DRC state value through the retval pointer.
        /// </summary>
        global::RT_PCB.TDRCState GetDRCState();
        
        
        /// <summary>
        /// This one-byte getter is followed directly by its setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        
        
        /// <summary>
        /// This is a one-byte setter without [In].
        /// </summary>
        void SetState_PasteMaskEnabled(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the manual counterpart of the paste-mask enabled flag, with its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        
        
        /// <summary>
        /// This is the setter paired with the manual enabled getter.
        /// </summary>
        void SetState_PasteMaskManualEnabled(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is a one-byte flag; its percentage value is the double declared two slots below.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        
        
        /// <summary>
        /// This is the in-only one-byte setter.
        /// </summary>
        void SetState_PasteMaskUsePercent(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is an 8-byte double; the interface places no range on it.
        /// </summary>
        double GetState_PasteMaskPercent();
        
        
        /// <summary>
        /// This is the setter for the percentage double.
        /// </summary>
        void SetState_PasteMaskPercent(
                    [global::System.Runtime.InteropServices.In] double argValue);
        
        
        /// <summary>
        /// This is the manual variant of the use-percent flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        
        
        /// <summary>
        /// This is the setter paired with the getter above.
        /// </summary>
        void SetState_PasteMaskManualUsePercent(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the manual percentage, an 8-byte double.
        /// </summary>
        double GetState_PasteMaskManualPercent();
        
        
        /// <summary>
        /// This is the setter for the manual percentage.
        /// </summary>
        void SetState_PasteMaskManualPercent(
                    [global::System.Runtime.InteropServices.In] double argValue);
        
        
        /// <summary>
        /// The OperState accessors that follow are declared as adjacent getter and setter pairs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        
        
        /// <summary>
        /// This is a one-byte setter.
        /// </summary>
        void SetOperState_IsModifying(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// These flags are a single unsigned byte, range 0 to 255.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        
        
        /// <summary>
        /// This setter takes the whole byte at once, not one flag.
        /// </summary>
        void SetOperState_SelectionMemoryFlags(
                    byte argValue);
        
        
        /// <summary>
        /// This returns a primitive interface pointer; a null pointer returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        
        
        /// <summary>
        /// This is the in-only interface setter.
        /// </summary>
        void SetOperState_BackConnectedPrim(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// This is the forward counterpart, with the same marshaling as the back getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        
        
        /// <summary>
        /// This is the setter for the forward primitive.
        /// </summary>
        void SetOperState_ForwardConnectedPrim(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// This is a raw pointer-sized value, passed through without interpretation.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        
        
        /// <summary>
        /// This setter passes the pointer-sized value through unchanged.
        /// </summary>
        void SetOperState_ConnectiveNode(
                    nint argValue);
        
        
        /// <summary>
        /// This is an unsigned 32-bit value, paired with the setter below.
        /// </summary>
        uint GetOperState_PreviewColor();
        
        
        /// <summary>
        /// This is the setter for the 32-bit preview colour value.
        /// </summary>
        void SetOperState_PreviewColor(
                    uint argValue);
        
        
        /// <summary>
        /// This is a 4-byte float, not a double.
        /// </summary>
        float GetOperState_PreviewOpacity();
        
        
        /// <summary>
        /// This is the setter for the float opacity.
        /// </summary>
        void SetOperState_PreviewOpacity(
                    float argValue);
        
        
        /// <summary>
        /// The v-prefixed OperState accessors for polygon, component, coordinate, dimension and lib
        /// component all use the group interface, as getter and setter pairs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        
        
        /// <summary>
        /// This is the in-only group interface setter.
        /// </summary>
        void SetOperState_vPolygon(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        
        
        /// <summary>
        /// This is the component group getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        
        
        /// <summary>
        /// This is the component group setter.
        /// </summary>
        void SetOperState_vComponent(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        
        
        /// <summary>
        /// This is the coordinate group getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        
        
        /// <summary>
        /// This is the coordinate group setter.
        /// </summary>
        void SetOperState_vCoordinate(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        
        
        /// <summary>
        /// This is the dimension group getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        
        
        /// <summary>
        /// This is the dimension group setter.
        /// </summary>
        void SetOperState_vDimension(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        
        
        /// <summary>
        /// This is the library component group getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        
        
        /// <summary>
        /// This is the library component group setter.
        /// </summary>
        void SetOperState_vLibComponent(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        
        
        /// <summary>
        /// This is another raw pointer-sized value with no marshaling semantics.
        /// </summary>
        nint GetOperState_FFPGAPin();
        
        
        /// <summary>
        /// This setter passes the pointer-sized value through unchanged.
        /// </summary>
        void SetOperState_FFPGAPin(
                    nint argValue);
        
        
        /// <summary>
        /// This is a signed 32-bit index.
        /// </summary>
        int GetOperState_SubPolyIndex();
        
        
        /// <summary>
        /// This is the setter for the index.
        /// </summary>
        void SetOperState_SubPolyIndex(
                    int argValue);
        
        
        /// <summary>
        /// This is an unsigned 32-bit value, so it wraps after 4294967295 on the other side.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        
        
        /// <summary>
        /// This is the setter for the deletion value.
        /// </summary>
        void SetOperState_DeletionTimestamp(
                    uint argValue);
        
        
        /// <summary>
        /// This is an unsigned 32-bit value with the same width as the deletion one.
        /// </summary>
        uint GetOperState_TouchTimestamp();
        
        
        /// <summary>
        /// This is the setter for the touch value.
        /// </summary>
        void SetOperState_TouchTimestamp(
                    uint argValue);
        
        
        /// <summary>
        /// This returns a container interface; a null pointer returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        
        
        /// <summary>
        /// This is the in-only container setter.
        /// </summary>
        void SetOperState_Violations(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
        
        
        /// <summary>
        /// This returns a shared-union interface pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        
        
        /// <summary>
        /// This is the in-only setter for the shared union.
        /// </summary>
        void SetOperState_vSharedUnion(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
        
        
        /// <summary>
        /// This returns the owner as a primitive interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        
        
        /// <summary>
        /// This is the setter for the owner.
        /// </summary>
        void SetOperState_SharedUnionOwner(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// Three link getters and a 3D data getter come as a block, and the three link setters
        /// follow. The slot order is therefore VNext, VPrev, VTail, 3DData, then the setters.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        
        /// <summary>
        /// This is the second link getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        
        /// <summary>
        /// This is the third link getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        
        /// <summary>
        /// This returns a different interface type from the three link getters around it and has no
        /// setter here.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        
        
        /// <summary>
        /// This is the first of the three link setters.
        /// </summary>
        void SetProperty_VNext(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// This is the second link setter.
        /// </summary>
        void SetProperty_VPrev(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// This is the third link setter.
        /// </summary>
        void SetProperty_VTail(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        
        
        /// <summary>
        /// This returns the net group interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        
        /// <summary>
        /// This is the setter for the net group.
        /// </summary>
        void SetOperState_vNet(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        
        
        /// <summary>
        /// This is a signed 32-bit index.
        /// </summary>
        int GetOperState_UnionIndex();
        
        
        /// <summary>
        /// This is the setter for the index.
        /// </summary>
        void SetOperState_UnionIndex(
                    int argValue);
        
        
        /// <summary>
        /// This is an unsigned 32-bit value, paired with the setter below.
        /// </summary>
        uint GetOperState_CreationTimestamp();
        
        
        /// <summary>
        /// This is the setter for the creation value.
        /// </summary>
        void SetOperState_CreationTimestamp(
                    uint argValue);
        
        
        /// <summary>
        /// This returns the restrictions set type by value.
        /// </summary>
        global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        
        /// <summary>
        /// This is the in-only setter for the restrictions set.
        /// </summary>
        void SetProperty_KeepoutRestrictions(
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TKeepoutRestrictionsSet argValue);
        
        
        /// <summary>
        /// This is a read-only one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        
        
        /// <summary>
        /// The index is a 32-bit int and the result a one-byte flag. The call returns only its
        /// HRESULT.
        /// </summary>
        void ExpressionResults_Set(
                    int argExpressionIndex,
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        
        
        /// <summary>
        /// There are two one-byte outputs. Natively this is HRESULT(int, byte* out, byte* retval),
        /// so ExpressionResults_Get(2, out r) passes 2 and two byte pointers. C# does not require r
        /// to be set beforehand, and both bytes are read back after a successful HRESULT.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(
                    int argExpressionIndex,
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        
        
        /// <summary>
        /// This takes no arguments and returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        
        
        /// <summary>
        /// The parameter list goes in as an interface pointer only. Any data written into it
        /// happens through that object, not through marshaling back.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This is the import counterpart, using the same parameter-list interface.
        /// </summary>
        void Import_FromParameters_CustomPadShape(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This is a separate slot from the InitAfterCreation overload that takes the same argument
        /// type.
        /// </summary>
        void Init(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        
        /// <summary>
        /// The flag is one byte and in-only.
        /// </summary>
        void BeginModify(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        
        
        /// <summary>
        /// The event data is a raw pointer-sized value that crosses with no interpretation.
        /// </summary>
        void EndModify(
                    [global::System.Runtime.InteropServices.In] nint argEventData);
        
        
        /// <summary>
        /// This takes a single one-byte flag.
        /// </summary>
        void CancelModify(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        
        /// <summary>
        /// The two one-byte flags are passed in declaration order, so swapping them in a native
        /// implementation would misread them.
        /// </summary>
        void EndCancelModify(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        
        /// <summary>
        /// The Check variants have their own slots and mirror the signatures of Begin, Cancel,
        /// EndCancel and End.
        /// </summary>
        void CheckBeginModify(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        
        
        /// <summary>
        /// This takes a single one-byte flag.
        /// </summary>
        void CheckCancelModify(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        
        /// <summary>
        /// There are two one-byte flags, in the same order as EndCancelModify.
        /// </summary>
        void CheckEndOrCancelModify(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        
        /// <summary>
        /// This passes the event data as a raw pointer-sized value.
        /// </summary>
        void CheckEndModify(
                    [global::System.Runtime.InteropServices.In] nint argEventData);
        
        
        /// <summary>
        /// The copy mode is passed by value. This differs from Replicate only in returning the
        /// primitive interface, and it occupies its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
                    global::RT_PCB.TCopyMode argCopyMode);
        
        
        /// <summary>
        /// This returns a viewable object ID value through retval.
        /// </summary>
        global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SetState_Default();
        
        
        /// <summary>
        /// This returns a point wrapper by value.
        /// </summary>
        global::RT_PCB.TCoordPointWrapper GetState_Location();
        
        
        /// <summary>
        /// The lowercase state in this name is part of the slot's identity for managed callers. The
        /// value is a signed 32-bit int.
        /// </summary>
        int Getstate_x();
        
        
        /// <summary>
        /// This is the y companion of Getstate_x.
        /// </summary>
        int Getstate_y();
        
        
        /// <summary>
        /// This is the in-only setter for the whole point.
        /// </summary>
        void SetState_Location(
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordPointWrapper argLocation);
        
        
        /// <summary>
        /// This sets only x, leaving y to Setstate_y.
        /// </summary>
        void Setstate_x(
                    int argx);
        
        
        /// <summary>
        /// This sets only y.
        /// </summary>
        void Setstate_y(
                    int argy);
        
        
        /// <summary>
        /// The hit point is two separate 32-bit ints, and the result is one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(
                    int argHitX,
                    int argHitY);
        
        
        /// <summary>
        /// This is a plain int return, carried through the retval pointer like every other result.
        /// </summary>
        int ViolationCount();
        
        
        /// <summary>
        /// The four ref ints follow the same rule as GetState_BoundingRectangle: each must be
        /// assigned before the call and may be rewritten by it.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
                    ref int argLowX,
                    ref int argLowY,
                    ref int argHighX,
                    ref int argHighY);
        
        
        /// <summary>
        /// This has the same four by-ref layout, in its own slot.
        /// </summary>
        void GetState_BoundingRectangleForSelection(
                    ref int argLowX,
                    ref int argLowY,
                    ref int argHighX,
                    ref int argHighY);
        
        
        /// <summary>
        /// This has the same four by-ref layout.
        /// </summary>
        void GetState_BoundingRectangleChildren(
                    ref int argLowX,
                    ref int argLowY,
                    ref int argHighX,
                    ref int argHighY);
        
        
        /// <summary>
        /// This has the same four by-ref layout.
        /// </summary>
        void GetState_BoundingRectangleForPainting(
                    ref int argLowX,
                    ref int argLowY,
                    ref int argHighX,
                    ref int argHighY);
        
        
        /// <summary>
        /// This has the same four by-ref layout.
        /// </summary>
        void GetState_BoundingRectangleWithSolderMask(
                    ref int argLowX,
                    ref int argLowY,
                    ref int argHighX,
                    ref int argHighY);
        
        
        /// <summary>
        /// This mixes by-ref outputs with a result. Natively it is HRESULT(layer, int*, int*, int*,
        /// int*, byte* retval), so the rectangle variables may be rewritten even when the returned
        /// flag is false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
                    global::RT_PCB.TV7_LayerWrapper argL,
                    ref int argLowX,
                    ref int argLowY,
                    ref int argHighX,
                    ref int argHighY);
        
        
        /// <summary>
        /// This returns a BSTR that the marshaler frees after copying it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        
        /// <summary>
        /// The object goes in as an interface pointer rather than a VARIANT, and a change-scope
        /// value returns through retval.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void Import_FromUser_PreProcess();
        
        
        /// <summary>
        /// This has the same argument and return types as Import_FromUser, in a separate slot.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser_Execute(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void Import_FromUser_PostProcess();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void RepositionInSpatialTree();
        
        
        /// <summary>
        /// This is a setter-named method that returns a one-byte flag rather than nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SetState_LayersUsed();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        
        
        /// <summary>
        /// The registration callbacks come in pairs, register then cancel. The primary ones take no
        /// argument.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void On_CancelPrimaryWarehouseRegistration();
        
        
        /// <summary>
        /// The spatial registration takes the board as an in-only primitive interface.
        /// </summary>
        void On_RegisterWithSpatialWarehouse(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        
        /// <summary>
        /// This takes the same board argument as the registration above.
        /// </summary>
        void On_CancelSpatialWarehouseRegistration(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        
        /// <summary>
        /// ref on an interface parameter makes it in and out. The callee receives the current
        /// pointer and may replace it, so after the call the managed variable can refer to a
        /// different object or to null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        
        /// <summary>
        /// This passes the same in-and-out collection, plus a rectangle passed in only.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates,
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
        
        
        /// <summary>
        /// This has the same in-and-out collection behaviour, in its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        
        /// <summary>
        /// This has the same in-and-out collection and in-only rectangle layout.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates,
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TCoordRectWrapper argRect);
        
        
        /// <summary>
        /// This has the same in-and-out collection behaviour.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        
        /// <summary>
        /// The location goes in by value and the result point comes back through two by-ref ints.
        /// The one-byte return travels separately, so the ref values alone do not show whether a
        /// result was found.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(
                    int argLocX,
                    int argLocY,
                    ref int argHotSpotX,
                    ref int argHotSpotY);
        
        
        /// <summary>
        /// This has the same pattern as ClosestHotSpot, with two ints in, two by-ref ints and a
        /// one-byte result.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
                    int argLocX,
                    int argLocY,
                    ref int argAnchorX,
                    ref int argAnchorY);
        
        
        /// <summary>
        /// This returns a single by-ref index plus a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(
                    int argLocX,
                    int argLocY,
                    ref int argAnchorIndex);
        
        
        /// <summary>
        /// This is the inverse direction: an index goes in by value and the two coordinates come
        /// back by ref.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(
                    int argAnchorIndex,
                    ref int argAnchorX,
                    ref int argAnchorY);
        
        
        /// <summary>
        /// The parameterless void members here return only an HRESULT.
        /// </summary>
        void HighLight();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ConnectivelyInValidate();
        
        
        /// <summary>
        /// Hide and show come as adjacent pairs for connects and jumpers.
        /// </summary>
        void HideNetConnects();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ShowNetConnects();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void HideNetJumpers();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ShowNetJumpers();
        
        
        /// <summary>
        /// This takes the parameter list in only and returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This has the same signature shape as SetState_FromParameters, in its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes two 32-bit ints and returns nothing.
        /// </summary>
        void FreeRotate(
                    int argx,
                    int argy);
        
        
        /// <summary>
        /// This takes two 32-bit ints.
        /// </summary>
        void MoveByXY(
                    int argx,
                    int argy);
        
        
        /// <summary>
        /// This has the same signature as MoveByXY, in a separate slot.
        /// </summary>
        void FastMoveByXY(
                    int argx,
                    int argy);
        
        
        /// <summary>
        /// This takes two 32-bit ints.
        /// </summary>
        void MoveToXY(
                    int argx,
                    int argy);
        
        
        /// <summary>
        /// The angle is an 8-byte double.
        /// </summary>
        void SetState_RotateBy(
                    double argRotationAngle);
        
        
        /// <summary>
        /// The axis is an int and the mirror operation an enum passed as its underlying integer.
        /// </summary>
        void SetState_SwapToOtherSide(
                    int argAxis,
                    global::RT_PCB.TMirrorOperation argMirrorOperation);
        
        
        /// <summary>
        /// This has the same argument types as SetState_SwapToOtherSide.
        /// </summary>
        void SetState_Mirror(
                    int argAxis,
                    global::RT_PCB.TMirrorOperation argMirrorOperation);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SetState_SwapLayerPairs();
        
        
        /// <summary>
        /// This takes two ints and a double, in that order on the native side.
        /// </summary>
        void SetState_RotateAroundXY(
                    int argx,
                    int argy,
                    double argRotationAngle);
        
        
        /// <summary>
        /// This takes two ints in and returns a one-byte result.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(
                    int argPntX,
                    int argPntY);
        
        
        /// <summary>
        /// The string getters below all return BSTRs that the marshaler frees after copying.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        
        
        /// <summary>
        /// This returns a BSTR, despite the name; it is not a pointer-sized handle.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        
        
        /// <summary>
        /// The layer is passed in only by value and the result is one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer(
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ResetIndex();
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        
        
        /// <summary>
        /// The unversioned import and export come first, then versions 4, 6, 7 and 3, in that slot
        /// order.
        /// </summary>
        void Import_FromParameters(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Export_ToParameters(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Import_FromParameters_Version4(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Export_ToParameters_Version4(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Import_FromParameters_Version6(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Export_ToParameters_Version6(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Import_FromParameters_Version7(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Export_ToParameters_Version7(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// This is a plain signed int return.
        /// </summary>
        int RequiredParamterSpace();
        
        
        /// <summary>
        /// This takes the parameter list in only.
        /// </summary>
        void Import_FromParameters_Version3(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// Unlike the other versioned exports, this one returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        
        
        /// <summary>
        /// The flag is a one-byte argument, and a primitive interface returns through retval.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void RevertPadTransformation();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        
        
        /// <summary>
        /// This returns an object ID value.
        /// </summary>
        global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        
        /// <summary>
        /// This returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        
        /// <summary>
        /// The layer is passed by value and a signed 32-bit int is returned.
        /// </summary>
        int MaskExpansion(
                    global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        
        /// <summary>
        /// This takes the same layer argument as MaskExpansion and returns a one-byte flag instead
        /// of a number.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(
                    global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void NormalizeComponentRotation();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void RemoveFromGraphicalView();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        
        
        /// <summary>
        /// The container goes in as an interface pointer, and the result is gathered through that
        /// object, followed by two one-byte flags in declaration order.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        
        
        /// <summary>
        /// The container is an interface pointer and the layer is passed by value.
        /// </summary>
        void GetTouchedPadVia(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
                    global::RT_PCB.TV7_LayerWrapper argLayer);
        
        
        /// <summary>
        /// This sets the board through an in-only primitive interface.
        /// </summary>
        void SetState_Board(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        
        /// <summary>
        /// The Calculated getters below are all read-only in this interface and return their values
        /// through retval.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        
        
        /// <summary>
        /// This returns a topology value as its underlying integer.
        /// </summary>
        global::RT_PCB.TNetTopology GetState_Calculated_Topology();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_RoutingViaWidth();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_ReliefConductorWidth();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_ReliefEntries();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_ReliefAirGap();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_PasteMaskExpansion();
        
        
        /// <summary>
        /// This is a one-byte flag among integer getters.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_SolderMaskExpansion();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_PowerPlaneClearance();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_Calculated_PowerPlaneReliefExpansion();
        
        
        /// <summary>
        /// This returns an enum value as its underlying integer.
        /// </summary>
        global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        
        
        /// <summary>
        /// A layer and a double percentage go in and an int comes out. The method below takes the
        /// opposite types.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
                    global::RT_PCB.TV7_LayerWrapper argLayer,
                    double argMaskPercentage);
        
        
        /// <summary>
        /// A layer and an int expansion go in and a double comes out.
        /// </summary>
        double GetState_MaskPercentageFromExpansionOnLayer(
                    global::RT_PCB.TV7_LayerWrapper argLayer,
                    int argMaskExpansion);
        
        
        /// <summary>
        /// The flag accessors from here on are adjacent getter and setter pairs, each setter taking
        /// a one-byte flag named argB.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        
        /// <summary>
        /// This is the one-byte setter for the selected flag.
        /// </summary>
        void SetProperty_Selected(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is a separate slot that also sets a selected flag, with its own name.
        /// </summary>
        void SetSelectedBitField(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is a read-only one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        
        
        /// <summary>
        /// This one-byte getter pairs with SetPrimUsed.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetPrimUsed(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This getter is paired with SetRealTimeDRCError below, whose name differs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        
        
        /// <summary>
        /// This is the one-byte setter paired with DRCError.
        /// </summary>
        void SetRealTimeDRCError(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// MiscFlag1 through MiscFlag3 are three independent one-byte pairs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetMiscFlag1(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the second flag pair.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetMiscFlag2(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the third flag pair.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetMiscFlag3(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetEnableDraw(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetMoveable(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetUserRouted(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetTearDrop(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// IsTenting, then its Top and Bottom variants, are three separate pairs with their own
        /// slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsTenting(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the Top variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsTenting_Top(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the Bottom variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsTenting_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// The paste-enabled flags come as Top and Bottom pairs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsPasteEnabled_Top(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the Bottom variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsPasteEnabled_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// The test-point flags come as Top and Bottom pairs, separate from the Assy ones that
        /// follow.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsTestPoint_Top(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the Bottom variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsTestPoint_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// The Assy test-point flags come as Top and Bottom pairs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsAssyTestPoint_Top(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the Bottom variant.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsAssyTestPoint_Bottom(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is a read-only one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetIsKeepout(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is a read-only one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetAllowGlobalEdit(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetPolygonOutline(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This getter is followed by its one-byte setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetTempLocked(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// The In-prefixed membership flags come as getter and setter pairs for board, polygon,
        /// component, net, coordinate, dimension and polygon unshelving.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetInBoard(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the polygon membership getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetInPolygon(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the component membership getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetInComponent(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the net membership getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetInNet(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the coordinate membership getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetInCoordinate(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the dimension membership getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetInDimension(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is the unshelving getter, the last of the membership pairs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetInPolygonUnshelving(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        
        /// <summary>
        /// This is a read-only one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        
        
        /// <summary>
        /// The file format version is passed by value as its underlying integer type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(
                    global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        
        
        /// <summary>
        /// This returns an unsigned 32-bit value.
        /// </summary>
        uint GetHighLightColor();
        
        
        /// <summary>
        /// The logical net, component and polygon return as group interfaces; a null pointer
        /// returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalNet();
        
        
        /// <summary>
        /// This returns a group interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
        
        
        /// <summary>
        /// This returns a group interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        
        
        /// <summary>
        /// Unlike the three above, this one returns a primitive interface rather than a group
        /// interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        
        
        /// <summary>
        /// This returns a signed 32-bit int; the Y counterpart follows.
        /// </summary>
        int GetBoardOriginX();
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetBoardOriginY();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        
        
        /// <summary>
        /// This is a parameterless one-byte query; CreateHandle and DestroyHandle follow.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void CreateHandle();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void DestroyHandle();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ResetUniqueIds();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ResetGuids();
        
        
        /// <summary>
        /// The eight arguments cross in order: a one-byte flag, an unsigned 32-bit colour value, a
        /// float, two ints, then three floats. Any reordering on either side would shift every
        /// value after it.
        /// </summary>
        void SetState_Preview(
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable,
                    uint argColor,
                    float argOpacity,
                    int argZ,
                    int argHeight,
                    float argSX,
                    float argSY,
                    float argSZ);
        
        
        /// <summary>
        /// The net list goes in as a container interface pointer, and results go into that object.
        /// </summary>
        void GatherConnectedNets(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SwapAssemblyTestPoint();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SwapFabricationTestPoint();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SwapTenting();
        
        
        /// <summary>
        /// The other primitive goes in as an in-only interface pointer, and a one-byte result
        /// returns.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        
        /// <summary>
        /// This returns a layer-set interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        
        
        /// <summary>
        /// This returns a layer wrapper by value.
        /// </summary>
        global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        
        
        /// <summary>
        /// There are three arguments: map, kind by value, then board. The result is one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap,
                    global::RT_PCB.TMechanicalLayerKind argKind,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        
        /// <summary>
        /// This takes the same map and board without a kind.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        
        
        /// <summary>
        /// The argument order here is board first, then map, which is the reverse of the two
        /// methods above. It returns nothing.
        /// </summary>
        void TryReplaceLayerByLayer(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
        
        
        /// <summary>
        /// This takes a single layer passed by value.
        /// </summary>
        void SwitchOnManualExpansionMode(
                    global::RT_PCB.TV7_LayerWrapper argLayer);
        
        
        /// <summary>
        /// This returns a geometric-primitive interface, a different type from
        /// GetProperty_DMPrimitive.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        
        /// <summary>
        /// This takes a restrictions set by value and returns a one-byte result.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(
                    global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        
        /// <summary>
        /// The pad goes in as an in-only primitive interface.
        /// </summary>
        void ApplyPadSpecificProperties(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void SetKeepoutIfPrimOnKeepOutLayer();
        
        
        /// <summary>
        /// This returns a BSTR that the marshaler frees after copying.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void NewSharedUnion();
        
        
        /// <summary>
        /// This is a parameterless one-byte query.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        
        /// <summary>
        /// The procedure object goes in as an interface pointer only.
        /// </summary>
        void ExpandPrimitive(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
        
        
        /// <summary>
        /// This takes no parameters; HandleClear follows in the next slot.
        /// </summary>
        void HandleBeforeClear();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void HandleClear();
        
        
        /// <summary>
        /// The two scope expression getters come before their two setters, in slot order 1, 2, 1,
        /// 2.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        
        
        /// <summary>
        /// This is the second scope expression getter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        
        
        /// <summary>
        /// The BSTR is built for the call and freed after it.
        /// </summary>
        void SetProperty_Scope1Expression(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// This is the second scope expression setter.
        /// </summary>
        void SetProperty_Scope2Expression(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// This returns a rule-system rule interface; a null pointer returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        
        
        /// <summary>
        /// This is the in-only setter for the rule interface.
        /// </summary>
        void SetProperty_RSRule(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        
        
        /// <summary>
        /// This is a 16-bit unsigned value, range 0 to 65535, the same type Priority returns.
        /// </summary>
        ushort GetProperty_TmpPriority();
        
        
        /// <summary>
        /// This is the setter for the 16-bit value.
        /// </summary>
        void SetProperty_TmpPriority(
                    [global::System.Runtime.InteropServices.In] ushort argValue);
        
        
        /// <summary>
        /// This getter returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        
        
        /// <summary>
        /// This is the in-only one-byte setter.
        /// </summary>
        void SetProperty_DRCEnabled(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is a read-only one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        
        
        /// <summary>
        /// Six getters, for comment, logical-document flag, advanced flag, layer kind, name and
        /// passed count, come before their six setters in the same order.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Comment();
        
        
        /// <summary>
        /// This getter returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        
        
        /// <summary>
        /// This getter returns a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        
        
        /// <summary>
        /// This returns an enum as its underlying integer type.
        /// </summary>
        global::RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        
        
        /// <summary>
        /// This is a signed 32-bit count.
        /// </summary>
        int GetProperty_PassedCount();
        
        
        /// <summary>
        /// This starts the six setters.
        /// </summary>
        void SetProperty_Comment(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetProperty_DefinedByLogicalDocument(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetProperty_IsAdvanced(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This sets the enum value, passed as its underlying integer.
        /// </summary>
        void SetProperty_LayerKind(
                    [global::System.Runtime.InteropServices.In] global::RT_PCB.TRuleLayerKind argValue);
        
        
        /// <summary>
        /// The BSTR is freed after the call.
        /// </summary>
        void SetProperty_Name(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// This is the last of the six setters.
        /// </summary>
        void SetProperty_PassedCount(
                    [global::System.Runtime.InteropServices.In] int argValue);
        
        
        /// <summary>
        /// This returns a BSTR; its setter follows.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Data();
        
        
        /// <summary>
        /// This takes an in-only BSTR.
        /// </summary>
        void SetState_Data(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// This is a one-byte flag, separate from GetProperty_Enabled and GetProperty_DRCEnabled.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        
        
        /// <summary>
        /// This is the one-byte setter.
        /// </summary>
        void SetProperty_RuleEnabled(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        
        
        /// <summary>
        /// This takes an in-only BSTR.
        /// </summary>
        void SetProperty_CustomRuleSetId(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        
        
        /// <summary>
        /// This takes an in-only BSTR.
        /// </summary>
        void SetProperty_CustomRuleSetName_ImportExport(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        
        /// <summary>
        /// The source rule goes in as an in-only rule interface pointer.
        /// </summary>
        void Initialize(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Rule_Abstract_intf.IRuleImplementation argSourceRule);
        
        
        /// <summary>
        /// The scope kind is passed by value and the result is one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindIsValid(
                    global::RT_PCB.TScopeKind argScopeKind);
        
        
        /// <summary>
        /// This has the same signature as ScopeKindIsValid, in its own slot.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(
                    global::RT_PCB.TScopeKind argScopeKind);
        
        
        /// <summary>
        /// This returns a unit enum value.
        /// </summary>
        global::RT_PCB.TUnit GetDisplayUnit();
        
        
        /// <summary>
        /// This returns a 16-bit unsigned value, unlike the 32-bit signed GetState_RoutingPriority
        /// at the end of the interface.
        /// </summary>
        ushort Priority();
        
        
        /// <summary>
        /// The rule set is passed by ref in both directions, so the callee can fill the caller's
        /// variable.
        /// </summary>
        void BeginChange(
                    ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        
        /// <summary>
        /// The same parameter is marked [In] here, so only the inbound direction is requested from
        /// the marshaler. C# still requires the variable to be assigned before the call.
        /// </summary>
        void EndChange(
                    [global::System.Runtime.InteropServices.In] ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        
        
        /// <summary>
        /// The primitive goes in only and the result is one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope1Includes(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        
        
        /// <summary>
        /// This is the scope 2 counterpart, with the same signature.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope2Includes(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        
        
        /// <summary>
        /// Two primitives go in, in declaration order, and the result is one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SubscopeMatches(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// This has the same two-primitive signature as SubscopeMatches.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckBinaryScope(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// This is the single-primitive counterpart.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckUnaryScope(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        
        
        /// <summary>
        /// This returns a signed 32-bit int.
        /// </summary>
        int GetState_CollisionExpansion();
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        
        
        /// <summary>
        /// Two primitives go in and a BSTR comes out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorStringEx(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        
        
        /// <summary>
        /// Two primitives go in and a BSTR comes out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// The violation goes in as an interface pointer and a BSTR comes out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argV);
        
        
        /// <summary>
        /// The primitives here use the RT_PCB primitive interface type, not the Datalib0 one used
        /// elsewhere, so callers must pass that type. The int selects the entry.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntryValue(
                    int argi,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP2);
        
        
        /// <summary>
        /// This is a separate slot from Import_FromUser_Execute. It takes an added one-byte flag
        /// after the interface pointer.
        /// </summary>
        global::RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface,
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argForceDialog);
        
        
        /// <summary>
        /// The other primitive goes in only and the result is one byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
        
        
        /// <summary>
        /// Two primitives go in and a container interface returns through retval; a null pointer
        /// returns as null.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::AbstractContainer_intf.IContainerImplementation ActualCheck(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ResetCache();
        
        
        /// <summary>
        /// This returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSearchKeywords();
        
        
        /// <summary>
        /// This returns an enum as its underlying integer.
        /// </summary>
        global::RT_PCB.TNetScope GetProperty_NetScope();
        
        
        /// <summary>
        /// This setter takes an enum by value.
        /// </summary>
        void SetProperty_NetScope(
                    global::RT_PCB.TNetScope argValue);
        
        
        /// <summary>
        /// This returns an enum as its underlying integer.
        /// </summary>
        global::RT_PCB.TRuleKind GetProperty_RuleKind();
        
        
        /// <summary>
        /// This setter takes an enum by value.
        /// </summary>
        void SetProperty_RuleKind(
                    global::RT_PCB.TRuleKind argValue);
        
        
        /// <summary>
        /// The parameter list and two primitives all go in as interface pointers, and output is
        /// written through the list object.
        /// </summary>
        void FillHighlightParameters(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// This takes one primitive in and returns a one-byte result.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ResetScope1Evaluator();
        
        
        /// <summary>
        /// This takes no parameters and returns no value.
        /// </summary>
        void ResetScope2Evaluator();
        
        
        /// <summary>
        /// This takes a 32-bit int index.
        /// </summary>
        void UpdateScope1Evaluator(
                    int argPostIndex);
        
        
        /// <summary>
        /// This takes a 32-bit int index.
        /// </summary>
        void UpdateScope2Evaluator(
                    int argPostIndex);
        
        
        /// <summary>
        /// Entries 0 and 5 to 7 take no arguments, while entries 1 to 4 take two primitives. All of
        /// them return BSTRs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry0Value();
        
        
        /// <summary>
        /// Two primitives go in and a BSTR comes out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry1Value(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// Two primitives go in and a BSTR comes out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry2Value(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// Two primitives go in and a BSTR comes out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry3Value(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// Two primitives go in and a BSTR comes out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry4Value(
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1,
                    [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        
        
        /// <summary>
        /// This takes no arguments and returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry5Value();
        
        
        /// <summary>
        /// This takes no arguments and returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry6Value();
        
        
        /// <summary>
        /// This takes no arguments and returns a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry7Value();
        
        
        /// <summary>
        /// This is a signed 32-bit int, so its range differs from the 16-bit unsigned Priority and
        /// TmpPriority values.
        /// </summary>
        int GetState_RoutingPriority();
        
        
        /// <summary>
        /// This is the in-only 32-bit setter and the last slot of the vtable; new members added
        /// after it would not shift any existing slot.
        /// </summary>
        void SetState_RoutingPriority(
                    [global::System.Runtime.InteropServices.In] int argValue);
    }
}
