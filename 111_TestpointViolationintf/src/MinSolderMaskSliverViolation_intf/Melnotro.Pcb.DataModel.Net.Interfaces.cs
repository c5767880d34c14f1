/*
 * Declares one COM-visible interface whose members, in declaration order, make up the vtable a COM
 * client calls on an implementing object. No member has a body here. What each call does lies with
 * the implementing class. This declaration fixes the slot order, the argument order and how every
 * value crosses the COM boundary. A client reaches members only by slot position, after a
 * QueryInterface with the declared interface ID, so reordering, inserting or removing members
 * changes the binary contract. Booleans travel as single bytes, strings as BSTRs, object
 * references as interface pointers, and IntPtr values as raw pointers with no lifetime tracking.
 */
namespace MinSolderMaskSliverViolation_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM even when the assembly's default visibility is
    /// false. Setting it to false would hide the interface from COM clients while leaving managed
    /// callers unaffected.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("f0eb11e7-2670-5a2c-985b-7308077c160e")]
    public interface IMinSolderMaskSliverViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Returns a pointer-sized raw value that COM passes as a plain integer. Nothing calls
        /// AddRef or Release on it and the garbage collector does not track it, so whatever it
        /// points to must be kept alive by other means for as long as callers use it. Through COM,
        /// this and every other member is called as a function returning an HRESULT, with the C#
        /// result moved into a final out pointer, because no member here carries PreserveSig.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The argument is copied in by value. IntPtr.Zero sends a null pointer, and the marshaler
        /// neither checks nor frees whatever the value points to.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// MarshalAs Interface on an object return behaves like IUnknown. A COM caller gets an
        /// IUnknown pointer that has already been AddRef'd and must Release it, and a null return
        /// arrives as a null pointer. A managed object handed out this way is wrapped in a COM
        /// callable wrapper, which keeps it alive until the last reference is released.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// For an in interface pointer, COM leaves ownership with the caller. The callee may use
        /// the pointer for the length of the call and must take its own reference to keep it
        /// afterwards. A managed null goes through as a null pointer rather than failing in the
        /// marshaler.
        /// </summary>
        void SetManagedWrapper([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the flag as one byte, 1 for true and 0 for false, and reads any
        /// nonzero byte as true, so a native value of 2 arrives as true. Without it, COM interop
        /// would use a two-byte VARIANT_BOOL in which true is -1, and a client passing one byte
        /// would be misread. Each bool parameter and return in this interface carries the same I1
        /// setting.
        /// </summary>
        void DoDispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// Returns a typed IContainedObjectImplementation pointer rather than IUnknown, AddRef'd
        /// for a COM caller. The client receives the pointer for that interface's ID and needs no
        /// QueryInterface before using it. A null result maps to a null pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// Getter and setter for one raw pointer value. As with the wrapper handles, nothing in the
        /// marshaling keeps the pointed-to data alive or checks that a value passed to the setter
        /// came from the getter.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.InAttribute()] System.IntPtr argValue);
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation take the same single TCopyMode argument
        /// and differ only in return type. C# does not allow overloads in one interface that differ
        /// only by return type, so the second needs its own name. They also occupy two separate
        /// slots, so a client choosing by position must pick the one whose returned interface type
        /// it expects.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Both the target pointer and the copy mode go in only. The only thing returned to the
        /// caller is the HRESULT, which fails if the implementation throws. Any change shows up
        /// only in the state of the object behind argP, which the caller keeps owning.
        /// </summary>
        void CopyTo([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// These four state calls return nothing. An exception thrown inside an implementation
        /// reaches a COM client as a failing HRESULT, and a client that ignores the HRESULT carries
        /// on as if the call had succeeded. PushState takes the same TCopyMode type as Replicate
        /// and CopyTo, while PushSelfOnly, PopState and ClearLastState take no arguments.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints marshal as int pointers: the caller's current values go in, and the
        /// callee's writes come back. C# requires the caller to initialise all four before the
        /// call. Unlike GetState_BoundingRectangle_OnLayer, this form returns no flag, so the call
        /// alone does not tell the caller whether the values were written.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Gives the rectangle as one returned value instead of four ref ints. Through COM that
        /// value is written into a final out pointer, like every other return in this interface.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads are legal in C# because their parameter lists
        /// differ. COM sees them as two consecutive slots: 19 for the parameterless form and 20 for
        /// the form taking an IPCBDM_Primitive. Type library export renames the second with a
        /// numeric suffix, so a client working from a type library sees different names for the
        /// two.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses as a 16-byte GUID passed by value. InAttribute on a by-value
        /// argument matches the default direction and changes nothing, so the setter's copy cannot
        /// alter the caller's Guid.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([global::System.Runtime.InteropServices.InAttribute()] System.Guid argGuid);
        /// <summary>
        /// Each bit-field setter has the same width as its getter: 16 bits for fields 1 and 3, and
        /// 8 bits for field 2. A C# caller holding a wider value needs an explicit cast that keeps
        /// only the low bits. For example, (byte)0x1FF passed to SetBitField2 arrives as 0xFF, and
        /// the ninth bit is lost without any error.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(System.Byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The selection memory index is a plain int, and the signature states no range for it. Any
        /// bounds check lies with the implementation, and a negative index still marshals without
        /// complaint.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Flag getters and setters are not always listed as pairs. Both DanglingEnd getters come
        /// before both setters, so regrouping them into get-set pairs would move two slots and
        /// break existing clients even though no signature changed.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The hollow draw flags do follow the getter-then-setter pairing. Each bool goes in or out
        /// as one byte, and the setter's InAttribute on a by-value bool adds nothing beyond the
        /// default in direction.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// WasInBoard has only a getter in this interface. A COM client holding just this interface
        /// pointer therefore has no slot here through which to set it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer kind map crosses as a typed interface pointer in both directions. A getter
        /// result is AddRef'd for a COM caller. The setter receives its argument without taking
        /// ownership, so the implementation must hold its own reference to keep the map past the
        /// call.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// Field 1's getter lacks the GetState_ prefix that the getters for fields 2 and 3 carry,
        /// so a search for GetState_BitField finds only two of the three. Each getter's return
        /// width matches its setter's mask width.
        /// </summary>
        ushort GetBitField1();
        System.Byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a 32-bit int, while vIndex and vTag are 16-bit unsigned values from 0 to
        /// 65535. A C# caller storing an int in either needs a cast, and in an unchecked context
        /// (ushort)70000 becomes 4464, because 70000 minus 65536 is 4464.
        /// </summary>
        int GetState_IndexForSave();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is an unsigned 32-bit value with a getter only. A managed caller
        /// converting it to int in an unchecked context turns any value above 2147483647 negative;
        /// for example, 4294967295 becomes -1.
        /// </summary>
        System.UInt32 GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([global::System.Runtime.InteropServices.InAttribute()] int argValue);
        void SetState_vIndex([global::System.Runtime.InteropServices.InAttribute()] ushort argValue);
        void SetState_vTag([global::System.Runtime.InteropServices.InAttribute()] ushort argValue);
        void SetState_InDRCCheck([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask setters carry InAttribute on their argument, while the plain mask
        /// setters further down do not. For a by-value int or TMaskExpansionMode, in is already the
        /// only direction. The two groups therefore marshal identically and differ only in which
        /// slot, and so which implementation method, is called.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute()] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute()] int argValue);
        /// <summary>
        /// Returns the data-model primitive as an interface pointer of the same type that
        /// InitAfterCreation and Init accept as their argument. A COM caller receives it AddRef'd.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// This block lists six getters first and then six setters in the same order: paste
        /// expansion, paste manual expansion and paste mode, followed by the same three for solder
        /// mask. Each getter and its setter therefore sit six slots apart. Moving one of them
        /// changes the distance for every member in between.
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
        /// The seven Enabled getters come first, and the seven setters follow with the same
        /// suffixes in the same order: none, Direct, vNet, vPolygon, vComponent, vCoordinate,
        /// vDimension. Each setter therefore sits seven slots after its getter. All fourteen carry
        /// one-byte bools.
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
        void SetProperty_Enabled([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Get_ and Set_ pairs for DynamicDraw and DrawAsPreview marshal the same way as the
        /// GetProperty_ and SetProperty_ flag pairs. Their different prefix affects only the C#
        /// name, not the slot's calling convention.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// UniqueID crosses as a BSTR. The marshaler copies the text between BSTR and string, so
        /// the managed string never shares memory with the BSTR. Under COM rules, the side
        /// receiving a returned BSTR owns it and frees it, while an in BSTR stays owned by the
        /// caller. A null BSTR and a null string map to each other.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay crosses as an 8-byte double by value in both directions, so the full
        /// double precision survives the call.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([global::System.Runtime.InteropServices.InAttribute()] double argValue);
        /// <summary>
        /// This flag has a getter but no setter in this interface, like WasInBoard.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// PadOwner is a typed primitive pointer. A null pointer from the getter becomes null in
        /// C#, and passing null to the setter sends a null pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        RT_PCB.TObjectId GetInstance_ObjectID();
        /// <summary>
        /// QueuedForRedraw's setter carries no InAttribute, unlike many setters above. A by-value
        /// bool goes in only either way, so the two marshal identically.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer crosses by value as a TV7_LayerWrapper in both directions. The setter's copy
        /// is independent of the caller's variable.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// GetIsModified is a getter with no matching setter in this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// DRCErrorColor, like GetHighLightColor and GetViolationColor, is a plain unsigned 32-bit
        /// value. The signature fixes no channel layout, so any packing of the colour is set by the
        /// implementation.
        /// </summary>
        System.UInt32 GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// The paste mask enable and percentage settings come as getter-setter pairs. Each
        /// percentage is an 8-byte double and each use-percent choice a one-byte bool, unlike the
        /// mask expansion amounts above, which are ints.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.InAttribute()] double argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.InAttribute()] double argValue);
        /// <summary>
        /// The OperState setters below take value-type arguments without InAttribute but interface
        /// pointers with it. In both cases the direction is in only, so the attribute makes no
        /// marshaling difference.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is a single byte, so it holds at most eight independent bits. In
        /// C#, combining two bytes with | yields an int that must be cast back to byte before
        /// calling the setter. For example, (byte)(0x80 | 0x100) sends 0x80 and drops the ninth
        /// bit.
        /// </summary>
        System.Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(System.Byte argValue);
        /// <summary>
        /// The back and forward connected primitives are typed interface pointers. The getters hand
        /// them out AddRef'd to a COM caller, and the setters receive them without ownership.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like FFPGAPin further down, is a raw pointer-sized value. It is 4 bytes
        /// in a 32-bit process and 8 in a 64-bit one, and nothing in its marshaling tracks the
        /// memory behind it.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        /// <summary>
        /// PreviewColor and PreviewOpacity use the same uint and float types as the colour and
        /// opacity arguments of SetState_Preview. A float travels as 4 bytes, so an opacity keeps
        /// only about seven significant decimal digits.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The five group getters and setters, from vPolygon through vLibComponent, all use
        /// IGroupImplementation pointers. Because the types match, assigning a group to the wrong
        /// one of them compiles without any warning.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        /// <summary>
        /// SubPolyIndex and UnionIndex are plain signed ints in both directions. The signatures
        /// allow negative values.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The timestamps are unsigned 32-bit values. In an unchecked C# context, subtracting a
        /// larger one from a smaller one wraps instead of going negative, so 5u - 10u gives
        /// 4294967291. Any comparison done by difference has to allow for that.
        /// </summary>
        System.UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(System.UInt32 argValue);
        System.UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(System.UInt32 argValue);
        /// <summary>
        /// The violations container crosses as an IContainerImplementation pointer, the same type
        /// that GetTouchingTracksArcs, GetTouchedPadVia and GatherConnectedNets take as input.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union and its owner are separate typed pointers with separate slots. The
        /// signatures do not require them to be set together.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters are followed by the 3DData getter before their
        /// setters begin. The 3D getter therefore sits between the two halves, and
        /// SetProperty_VNext lies four slots after GetProperty_VNext.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// vNet uses the same IGroupImplementation pointer type as the other group members, but it
        /// sits in this later stretch of slots rather than beside them.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// UnionIndex is a signed int, and CreationTimestamp is unsigned 32-bit like the deletion
        /// and touch timestamps.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        System.UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(System.UInt32 argValue);
        /// <summary>
        /// KeepoutRestrictions is passed by value as a TKeepoutRestrictionsSet in both directions.
        /// InKeepoutRestriction takes the same type as its argument.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set sends an int index and a one-byte result. ExpressionResults_Get
        /// returns two separate booleans: through COM, its own bool becomes a second out pointer
        /// beside the out flag, so a native caller supplies two one-byte buffers. C# requires the
        /// implementation to assign the out flag on every return path.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// Clear reports through a one-byte flag and takes no arguments.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// The custom pad shape export and import take the parameter list as an in interface
        /// pointer. Data moves only through the list object's own state, since the pointer itself
        /// does not come back.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload
        /// but has its own slot. Calling one reaches the other's code only if the implementing
        /// class routes them together.
        /// </summary>
        void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify calls carry only one-byte flags and a raw event pointer. EndModify passes
        /// whatever address the caller gives, and IntPtr.Zero sends a null pointer. Each Check
        /// variant below has exactly the parameter list of its counterpart here: CheckBeginModify
        /// like BeginModify, CheckCancelModify like CancelModify, CheckEndModify like EndModify,
        /// and CheckEndOrCancelModify the two bools of EndCancelModify.
        /// </summary>
        void BeginModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void EndModify([global::System.Runtime.InteropServices.InAttribute()] System.IntPtr argEventData);
        void CancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// Both arguments are bool, so swapping the finish and pop flags compiles without complaint
        /// and sends the opposite meaning. Named arguments in C#, such as argDoPopState: true,
        /// prevent that.
        /// </summary>
        void EndCancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// As with EndCancelModify, the two bools here are told apart only by position, finish flag
        /// first and pop flag second.
        /// </summary>
        void CheckEndOrCancelModify([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([global::System.Runtime.InteropServices.InAttribute()] System.IntPtr argEventData);
        /// <summary>
        /// This is the IPrimitiveImplementation-typed twin of Replicate. It takes the same copy
        /// mode but returns a pointer for a different interface ID, so the two results are not
        /// interchangeable pointers for a COM client.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Location can be reached both as one point value and as separate x and y ints. The
        /// lowercase s in Getstate_x and Setstate_x differs from the GetState_ spelling elsewhere.
        /// COM ignores this because it calls by slot, but C# does not, since its names are
        /// case-sensitive.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// ViolationCount returns a signed int, so a caller looping from zero to the count does not
        /// need an unsigned conversion.
        /// </summary>
        int ViolationCount();
        /// <summary>
        /// These five rectangle queries share the four-ref-int shape of GetState_BoundingRectangle.
        /// Each fills caller-initialised ints through pointers and gives no success flag.
        /// GetState_BoundingRectangle_OnLayer is the only rectangle query here that also takes a
        /// layer and returns a bool.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This string getter and the descriptor, detail, handle and identifier getters below each
        /// hand back a BSTR, with the same ownership and null mapping as GetProperty_UniqueID.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the same untyped graphical-interface
        /// object, marshaled as IUnknown, and return the same TChangeScope. The pre-process and
        /// post-process calls take and return nothing. Any order among the four is therefore set by
        /// the caller, not by these signatures.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        /// <summary>
        /// IsHidden and IsFreePrimitive are query-only one-byte flags with no setters in this
        /// interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree takes and returns nothing, so it can report failure only through
        /// the HRESULT raised by an exception.
        /// </summary>
        void RepositionInSpatialTree();
        /// <summary>
        /// Unlike most SetState_ members, this one returns a one-byte flag, so a caller can branch
        /// on its result.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        /// <summary>
        /// SetState_LayersUsed takes no arguments and returns nothing. IsRedundent, spelled as it
        /// stands, is a query-only flag.
        /// </summary>
        void SetState_LayersUsed();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// The primary warehouse pair takes no arguments, while the spatial pair takes the board as
        /// a typed in pointer. As with every in interface pointer, the callee does not own the
        /// board after the call returns.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Each Fill method takes the coordinate collection by ref as an interface pointer, so it
        /// goes in and may come back as a different object. Under COM rules, a callee that stores a
        /// new pointer releases the incoming one first. The caller's variable then refers to
        /// whatever the callee left, and another variable still pointing at the original collection
        /// does not see the replacement.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The InRect variants add the rectangle as a by-value TCoordRectWrapper after the ref
        /// collection. The rectangle itself cannot be changed by the call.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        /// <summary>
        /// FillCoordinateCollectionForHotspot has the same ref collection shape as the other Fill
        /// members but takes no rectangle.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// ClosestHotSpot, ClosestAnchor_Coord and AnchorIndexToCoord return a one-byte flag
        /// alongside their ref int outputs, so a caller can test the flag before reading the ints.
        /// ClosestAnchor_Index returns a single ref index instead of a coordinate pair.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// The highlight and the show and hide net members take no arguments and return nothing.
        /// Each show and hide pair sits in adjacent slots.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement take a parameter list as an in
        /// interface pointer and report through a one-byte flag. Of the Import_ and Export_ members
        /// further down, only Export_ToParameters_Version3 returns anything.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The movement members take int coordinates and the rotation members a double angle, all
        /// by value. MoveByXY and FastMoveByXY share one signature, so the compiler cannot catch a
        /// call sent to the wrong one.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror have identical parameter lists, an int axis
        /// followed by a TMirrorOperation, so the compiler cannot tell them apart.
        /// SetState_RotateAroundXY puts the angle after its two int coordinates, while
        /// SetState_RotateBy takes the angle alone.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        /// <summary>
        /// MaskIsDefinedOnLayer takes the layer by value and answers with a one-byte flag.
        /// ResetIndex takes nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The parameter import and export members come in this order: the unversioned pair, then
        /// the Version4, Version6 and Version7 pairs, then RequiredParamterSpace, and the Version3
        /// pair last. Export_ToParameters_Version3 alone returns a one-byte flag; every other
        /// Export_ member here returns nothing.
        /// </summary>
        void Import_FromParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace, spelled as it stands, returns a signed int.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes a one-byte flag and returns a primitive pointer, AddRef'd
        /// for a COM caller. RevertPadTransformation takes and returns nothing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// The UseOwner getters return an object ID and a one-byte locked flag. Neither has a
        /// matching setter in this interface.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for a given mask layer, and HasMaskExpansion returns a flag
        /// for the same argument type. The paste and solder Has members below take no layer at all.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// GetTouchingTracksArcs takes its container as an in pointer, so results can reach the
        /// caller only through that container's own state or the returned flag. Its two bools,
        /// argIsLastState then argTreatViasAsTracks, are one-byte flags that the compiler does not
        /// tell apart.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// GetTouchedPadVia takes its container the same way, plus a layer by value, and returns
        /// nothing.
        /// </summary>
        void GetTouchedPadVia([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated routing, relief, mask and plane values come back as ints or enum-typed
        /// values with no setters in this interface. The paste mask enabled state is the only one
        /// returned as a one-byte flag.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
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
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// GetState_MaskExpansionFromPercentageOnLayer maps a double percentage to an int, and
        /// GetState_MaskPercentageFromExpansionOnLayer maps an int back to a double for the same
        /// layer type. There are far more double values than int values, so many percentages must
        /// share one integer. Converting a percentage there and back therefore cannot in general
        /// return the value it started with.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField have the same one-bool signature but
        /// separate slots and implementations. GetProperty_Selected has no second getter form.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// DisplayOnHiddenLayers is query-only. PrimUsed, MiscFlag1 to 3, EnableDraw and Moveable
        /// below each pair a one-byte getter with a one-bool setter.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// DRCError is read here, while SetRealTimeDRCError writes a one-byte flag. The signatures
        /// alone do not tie the two together.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The three MiscFlag pairs have identical signatures, so a call to the wrong number
        /// compiles and runs without error.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// GetUserRouted keeps the Get prefix, while the flag getters around it do not. The setters
        /// all use Set, so names alone do not show the pairing.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The tenting, paste and test point flags each come as getter-setter pairs. Tenting has a
        /// general form alongside its _Top and _Bottom forms, while the paste, test point and
        /// assembly test point flags have only side-specific forms.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsGroup and IsSmartUnion are query-only, while IsKeepout has a setter. All three return
        /// one-byte flags.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        /// <summary>
        /// AllowGlobalEdit, PolygonOutline and TempLocked follow the one-byte getter-setter pattern
        /// in adjacent slots.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// These In flags are separate one-byte getter-setter pairs. Nothing in their signatures
        /// links them to the OperState group pointers or the Enabled_v flags with similar names.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        void SetInNet([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsElectricalPrim takes no argument, while IsSaveable takes the required file format
        /// version by value. Both return one-byte flags.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        System.UInt32 GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group pointers, but the differential
        /// pair comes back as a primitive pointer. A caller cannot treat the four results as one
        /// type.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is returned as two separate ints with no setters in this interface.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded is a one-byte query, and CreateHandle and DestroyHandle take no arguments.
        /// Any required order between them is not fixed by these signatures.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        /// <summary>
        /// ResetUniqueIds and ResetGuids take and return nothing.
        /// </summary>
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight positional values: a one-byte flag, a uint colour, a float
        /// opacity, two ints, then three floats. C# converts int to float implicitly. A call such
        /// as SetState_Preview(true, c, 100, 0, 0, 1, 1, 1) therefore compiles and sends 100.0 as
        /// the opacity. Named arguments avoid that.
        /// </summary>
        void SetState_Preview([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// GatherConnectedNets takes the net list container as an in pointer. Any output can come
        /// back only through that container's state.
        /// </summary>
        void GatherConnectedNets([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        /// <summary>
        /// The three Swap members take no arguments and have identical signatures, so the compiler
        /// cannot catch a call to the wrong one.
        /// </summary>
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo takes another primitive as a typed in pointer. Passing null sends a null
        /// pointer through to the implementation.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and return a
        /// one-byte flag. TryReplaceLayerByLayer returns nothing and takes the board first. Its map
        /// is an ILayersMap rather than an IMechanicalLayerKindMap, so the compiler rejects
        /// arguments given in the wrong order.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// SwitchOnManualExpansionMode takes a layer by value and returns nothing.
        /// DMGeometricPrimitive returns the geometric data-model interface.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// InKeepoutRestriction takes the same restrictions set type that
        /// GetProperty_KeepoutRestrictions returns and answers with a one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        /// <summary>
        /// ApplyPadSpecificProperties takes the pad as a typed in pointer. The flags from
        /// IsSplitPlaneRegion to NeedsToProcessSharedUnion below are query-only apart from the
        /// argument-free SetKeepoutIfPrimOnKeepOutLayer and NewSharedUnion.
        /// </summary>
        void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive pointer in only. HandleBeforeClear and
        /// HandleClear take and return nothing.
        /// </summary>
        void ExpandPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// GetRule and SetRule use a plain primitive pointer for the rule, while GetRuleKind
        /// returns an enum-typed value by value.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        /// <summary>
        /// Name crosses as a BSTR, with the same ownership rules as UniqueID.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// Highlight_IAbstractViolationImplementation takes a highlight manager pointer and a
        /// one-byte masking flag. HighLight and DoHighlight take no arguments, and all three occupy
        /// separate slots.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// IsForAnyRuleKindInSet receives the rule set by reference with InAttribute, so the callee
        /// reads the caller's value through a pointer. For a type the marshaler has to copy,
        /// changes made by the callee are not copied back. IsForRuleKind takes a single kind by
        /// value.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([global::System.Runtime.InteropServices.InAttribute()] ref RT_PCB.TRuleSet argRuleKindSet);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        /// <summary>
        /// GetOriginalPrimitive takes a related primitive and returns a primitive pointer. A null
        /// result maps to null in C#.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// The unlink, clear and link members each take one primitive as a typed in pointer and
        /// return nothing. Their identical signatures leave the choice between them unchecked by
        /// the compiler.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// FillHighlightParameters takes the parameter list in only, so results reach the caller
        /// through the list object's state.
        /// </summary>
        void FillHighlightParameters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// InitAfterCreation_IViolationImplementation takes a rule and two primitives, all as plain
        /// primitive pointers, so swapping any two of the three compiles.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// Primitive1 and Primitive2 can be reached through GetPrimitive, SetPrimitive,
        /// GetState_Primitive and ReplacePrimitive members, each in its own slot. The signatures do
        /// not show whether the Get and GetState forms return the same object.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// GetInvolvedPrims sits between the CustomRect getter and setter, so those two are not
        /// adjacent slots.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// GetIsWaiveable and GetIsWaived are one-byte queries with no setters. Waived state data
        /// moves through the separate WaivedInfo pointer pair.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaived();
        /// <summary>
        /// GetViolationColor returns a plain unsigned 32-bit colour with no setter in this
        /// interface.
        /// </summary>
        uint GetViolationColor();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The Description setter comes before its getter, and both carry BSTR strings.
        /// </summary>
        void SetState_Description([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// The two SubPolyIndex getters come before both setters, all as plain signed ints.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        /// <summary>
        /// Init_IViolationImplementation takes no arguments, unlike Init, which takes a data-model
        /// primitive.
        /// </summary>
        void Init_IViolationImplementation();
        /// <summary>
        /// UpdateDisplayForAssociatedPrimitivesWithParams takes two primitives in only. The
        /// parameterless form sits in the slot just before it.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitives();
        void UpdateDisplayForAssociatedPrimitivesWithParams([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// IsViolationUnary is a query-only one-byte flag.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsViolationUnary();
        /// <summary>
        /// The specific details string comes back as a BSTR.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        /// <summary>
        /// GetPrimitiveDescription and GetPrimitiveKindDescription take the same primitive argument
        /// and return BSTR strings, so the compiler cannot catch a call to the wrong one.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveDescription([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// RemovePrimitiveFromViolation takes one primitive in only and returns nothing.
        /// </summary>
        void RemovePrimitiveFromViolation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        /// <summary>
        /// IsTheSameViolation takes an IViolationImplementation pointer. That is a separate COM
        /// interface with its own ID, so a native client must pass a pointer obtained through
        /// QueryInterface for that interface, not this interface's pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsValid();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTheSameViolation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive share one signature.
        /// IsDirectlyConnectedPrimitive takes the same argument but returns a one-byte flag.
        /// </summary>
        void ReplacePrimitive1([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// BoundingRect, CircleRadius and the GetProperty_ and SetProperty_ Location members have
        /// their own slots, separate from GetState_Location and SetState_Location, even though both
        /// location pairs use the same point type.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordRectWrapper argValue);
        int GetProperty_CircleRadius();
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([global::System.Runtime.InteropServices.InAttribute()] int argValue);
        void SetProperty_Location([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// The two clearance InitAfterCreation overloads differ only by the int argGap inserted
        /// after argPrim2, and they take consecutive slots. Because the arguments after that point
        /// are points, a layer and a bool, leaving argGap out picks the other overload rather than
        /// causing a compile error.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        void InitAfterCreation_IClearanceViolationImplementation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        /// <summary>
        /// The arrow lines come back as TCoordLine values by value, while the V lines come back as
        /// IPointArray interface pointers, AddRef'd for a COM caller.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();
        RT_PCB.TCoordLine GetProperty_2NdArrowLine();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        /// <summary>
        /// IsSameNet and IsShort are one-byte queries. Of the two, only IsSameNet has a setter in
        /// this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsSameNet();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsShort();
        /// <summary>
        /// Both item names come back as BSTRs, and their setters further down take BSTRs in.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_ItemName1();
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_ItemName2();
        /// <summary>
        /// The two item types, RuleValue, TextAngle and TextLocation are returned by value.
        /// RuleValue is an int, while TextAngle is a double.
        /// </summary>
        RT_PCB.TMatrixItemType GetProperty_ItemType1();
        RT_PCB.TMatrixItemType GetProperty_ItemType2();
        int GetProperty_RuleValue();
        double GetProperty_TextAngle();
        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        /// <summary>
        /// ValueIsIntit, spelled as it stands, has its setter several slots later, after the
        /// ViolationPt getters.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();
        /// <summary>
        /// ViolationText comes back as a BSTR and has no setter in this interface.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        /// <summary>
        /// The IsHoleClearanceViolation setter comes before its getter, which follows the other
        /// setters. The getter and setter therefore sit far apart in slot order.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_IsSameNet([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_ItemName1([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_ItemName2([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_ItemType1([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TMatrixItemType argValue);
        void SetProperty_ItemType2([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TMatrixItemType argValue);
        void SetProperty_RuleValue([global::System.Runtime.InteropServices.InAttribute()] int argValue);
        /// <summary>
        /// The ViolationPt setters come before their getters, which follow right after
        /// GetProperty_IsHoleClearanceViolation. Both pairs pass points by value.
        /// </summary>
        void SetProperty_ViolationPt1([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argValue);
        void SetProperty_ViolationPt2([global::System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argValue);
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
        void SetProperty_ValueIsIntit([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// GetProperty_Gap and GetProperty_TextHeight return ints, while GetState_ActualClearance
        /// returns a double. Comparing the int gap with the double in C# converts the int to
        /// double, which is exact for every 32-bit int value.
        /// </summary>
        int GetProperty_Gap();
        int GetProperty_TextHeight();
        double GetState_ActualClearance();
    }
}
