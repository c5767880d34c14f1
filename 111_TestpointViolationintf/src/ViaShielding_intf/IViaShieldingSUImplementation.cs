/*
 * Declares the COM contract, with a fixed interface GUID and an IUnknown-based vtable, through
 * which native and managed code drive one via-shielding smart-union object: its identity and
 * wrappers, undo state, flags, mask settings, geometry, persistence and the primitives it owns.
 * Each member fixes one vtable slot in source order after the three IUnknown slots, so inserting,
 * removing or reordering members shifts every later slot and breaks already built native callers.
 * COM interop does not fold the listed base interfaces into this vtable, so a native caller
 * holding this interface reaches only the members declared here. Booleans cross as one byte,
 * strings as BSTRs, objects as interface pointers, and IntPtr values pass through untouched.
 */
namespace ViaShielding_intf
{
    /// <summary>
    ///  SmartUnion class for the via shielding vComponent, handling the synchronization of the parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("c43c18df-d9fc-53a1-9b26-4201e0430bed")]
    public interface IViaShieldingSUImplementation : SmartUnionObject_intf.ISmartUnionObjectImplementation, RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Returns a bare pointer-sized value that the marshaler neither converts nor
        /// reference-counts, so the runtime does nothing to keep its target alive; its lifetime
        /// must be managed outside this signature. Because the method is exposed without
        /// PreserveSig, a COM caller sees an HRESULT and receives the IntPtr through a trailing out
        /// parameter.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// The pointer is copied as-is into the callee; IntPtr.Zero arrives as a null pointer, and
        /// nothing is AddRef'd or freed on the way.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);

        /// <summary>
        /// UnmanagedType.Interface on an object return behaves like IUnknown: a native caller
        /// receives an IUnknown pointer it must Release, while a managed caller gets either a
        /// runtime callable wrapper or, when the pointer came from a managed object, that object
        /// itself.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The object crosses as an [In] IUnknown pointer, and null arrives as a null pointer.
        /// Under COM rules the callee does not own an [in] pointer, so an implementation that
        /// stores it must AddRef it first.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The flag is marshaled as one byte. Without the I1 attribute a bool on a COM interface
        /// method would default to the two-byte VARIANT_BOOL, so a native caller or implementation
        /// must use a one-byte boolean here and in every other I1 slot of this interface.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The result is typed as one of this interface's own base interfaces. Because COM interop
        /// does not fold base interfaces into the vtable, a caller that needs members declared here
        /// must QueryInterface or cast the result to IViaShieldingSUImplementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// Pairs with SetProperty_vQuadTreeNode below; both move a raw pointer with no marshaling,
        /// so the value read back is bit-for-bit what was last stored through either side.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();

        /// <summary>
        /// [In] on a by-value IntPtr matches the default direction, so marshaling is identical to
        /// SetNativeWrapper, which omits it.
        /// </summary>
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In()] System.IntPtr argValue);

        /// <summary>
        /// The TCopyMode argument travels as its underlying integer value. The result is typed as
        /// IContainedObjectImplementation; Replicate_IPrimitiveImplementation further down takes
        /// the same argument but returns the IPrimitiveImplementation type, and the two need
        /// different names because C# cannot overload on return type alone.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// argP is an [In] interface pointer: the callee reads through it but does not receive
        /// ownership, and null arrives as a null pointer. The copy-mode enum again crosses as a
        /// plain integer.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Takes no arguments and returns nothing, so any failure reaches a COM caller only as a
        /// failing HRESULT and a managed caller only as an exception.
        /// </summary>
        void PushSelfOnly();

        /// <summary>
        /// Of PushState, PopState and ClearLastState, only PushState takes an argument, the
        /// TCopyMode that Replicate and CopyTo also accept; PopState and ClearLastState take none,
        /// so any choice of mode for them cannot come through this interface.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four ref ints pass as pointers to caller-owned storage, so the callee can read the
        /// caller's starting values and overwrite them in place. There is no result flag: if the
        /// callee leaves a value untouched, the caller simply gets back what it passed in, for
        /// example 0 for argLowX if it started at 0.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Gives the bounds as one TCoordRectWrapper return value rather than as four ref ints like
        /// GetState_BoundingRectangle above; the two members occupy separate vtable slots.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// This parameterless overload and the one below sit in adjacent vtable slots. COM has no
        /// overloading, so in an exported type library the second keeps the name only with a
        /// numeric suffix, InitAfterCreation_2.
        /// </summary>
        void InitAfterCreation();

        /// <summary>
        /// Takes a data-model primitive as an [In] interface pointer; Init further down takes the
        /// same parameter type through its own slot.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// Getter and setter pass an IPrimitiveImplementation as an interface pointer; passing null
        /// to the setter sends a null pointer, and what the implementation does with that is not
        /// fixed by this signature.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses by value as a 16-byte GUID structure in both directions.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([System.Runtime.InteropServices.In()] System.Guid argGuid);

        /// <summary>
        /// The three setters take masks of different widths: 16 bits, then 8 bits, then 16 bits.
        /// Their readers are GetBitField1, GetState_BitField2 and GetState_BitField3 further down,
        /// whose return types match these widths one for one.
        /// </summary>
        void SetBitField1(ushort argMask);

        /// <summary>
        /// A byte limits the mask to 0..255; a C# caller holding an int must cast, and an unchecked
        /// cast of 300 yields 44 (300 − 256).
        /// </summary>
        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The index is a plain 32-bit int with no range expressed in the signature; the getter
        /// returns one byte, and the setter takes the same index followed by a one-byte flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// IsPreRoute, DanglingEnd1, DanglingEnd2, ForceHollowDashedDraw and ForceHollowHatchedDraw
        /// each pair an I1 getter with an [In] I1 setter; all ten slots move a single byte, so a
        /// native side must never pass a wider boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Has no matching setter anywhere in this interface, so through this contract the
        /// WasInBoard value can only be read.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer-kind map crosses as an interface pointer in both directions; the setter's [In]
        /// argument is not owned by the callee unless the callee AddRefs it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// Reader for the 16-bit mask set by SetBitField1. Its name lacks the State_ prefix used by
        /// the two readers below, which pair with SetBitField2 and SetBitField3.
        /// </summary>
        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// 32-bit signed value; its only setter is SetState_IndexForSave further down, so a
        /// negative value such as -1 can be stored and read back unchanged.
        /// </summary>
        int GetState_IndexForSave();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// A 32-bit unsigned value, 0..4294967295, with no setter in this interface.
        /// </summary>
        uint GetState_LocalUniqueID();

        /// <summary>
        /// vIndex and vTag are 16-bit unsigned, 0..65535, and are set by SetState_vIndex and
        /// SetState_vTag below. A C# caller holding 70000 must cast, and an unchecked cast stores
        /// 4464 (70000 − 65536).
        /// </summary>
        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave([System.Runtime.InteropServices.In()] int argValue);

        void SetState_vIndex([System.Runtime.InteropServices.In()] ushort argValue);

        void SetState_vTag([System.Runtime.InteropServices.In()] ushort argValue);

        void SetState_InDRCCheck([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The four members with the Direct suffix form two mode/value pairs, paste and solder,
        /// each a TMaskExpansionMode enum passed as its underlying integer plus an int value; all
        /// four setters mark the argument [In].
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In()] RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In()] int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In()] RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In()] int argValue);

        /// <summary>
        /// Returns the data-model primitive as an interface pointer; Init and the second
        /// InitAfterCreation overload take an argument of this same interface type, and there is no
        /// matching setter here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// A second set of six getters and six setters over paste and solder expansion, manual
        /// expansion and mode, without the Direct suffix. Unlike the Direct setters they carry no
        /// [In], but by-value arguments default to in, so the marshaling is identical.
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
        /// Seven getters here and seven setters below cover Enabled, Enabled_Direct and the vNet,
        /// vPolygon, vComponent, vCoordinate and vDimension variants, each moving one byte. The
        /// signatures alone do not say how the plain Enabled value relates to the six suffixed
        /// ones.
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

        void SetProperty_Enabled([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Get_ and Set_ names without State_ or Property_ prefixes; like the other flags, the
        /// value crosses as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The string returns as a BSTR: a native caller must free it with SysFreeString, and a
        /// managed caller gets a copied string while the marshaler frees the BSTR. A null BSTR
        /// becomes a null string, not an empty one.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// The argument is an [In] BSTR owned by the caller; the callee must copy it to keep it. A
        /// null managed string is sent as a null BSTR.
        /// </summary>
        void SetProperty_UniqueID([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Propagation delay travels as a 64-bit double in both directions, with no unit expressed
        /// in the signature.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([System.Runtime.InteropServices.In()] double argValue);

        /// <summary>
        /// Read-only through this interface; no SetState_IsEmbeddedComponentCavity is declared.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// The getter returns an interface pointer that a native caller must Release; the setter
        /// takes an [In] pointer that the callee must AddRef if it keeps it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Read-only here; GetState_ObjectIdUseOwner further down returns the same TObjectId type
        /// through a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        /// <summary>
        /// The setter has no [In] attribute but its one-byte flag is still passed by value, so only
        /// the callee's copy changes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer crosses as a TV7_LayerWrapper value; the same type is the layer argument of
        /// MaskExpansion, HasMaskExpansion, GetTouchedPadVia and the two percentage conversions
        /// further down.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        /// <summary>
        /// Returns one byte with no setter; SetOperState_IsModifying further down writes a
        /// different slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Both results are read-only here: a 32-bit unsigned value and a TDRCState enum returned
        /// as its underlying integer.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// PasteMaskEnabled and PasteMaskManualEnabled setters omit [In] while the UsePercent and
        /// Percent setters below carry it; for these by-value arguments marshaling is the same
        /// either way.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Percentages cross as 64-bit doubles with no range in the signature, so values outside
        /// 0..100, or NaN, reach the implementation unchanged.
        /// </summary>
        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([System.Runtime.InteropServices.In()] double argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In()] double argValue);

        /// <summary>
        /// IsModifying is exposed as a plain get/set pair in addition to the Begin/End/Cancel
        /// modify methods further down, so a caller can write it directly without going through
        /// those methods.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// An 8-bit value, so at most eight independent bits fit; an unchecked cast of 256 from an
        /// int stores 0.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// Back- and forward-connected primitives are two independent interface-pointer slots;
        /// nothing in the signatures ties a setter call on one to the other.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Another raw pointer slot, moved without marshaling or reference counting, like
        /// vQuadTreeNode and the wrapper pointers above.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(System.IntPtr argValue);

        /// <summary>
        /// Preview colour is a 32-bit unsigned value and opacity a 32-bit float; SetState_Preview
        /// further down takes the same two types as its second and third arguments.
        /// </summary>
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// vPolygon, vComponent, vCoordinate, vDimension and vLibComponent each pair a getter and
        /// an [In] setter of IGroupImplementation; vNet has its own pair further down.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// A raw pointer slot; the marshaler passes IntPtr.Zero and any other value through
        /// unchanged.
        /// </summary>
        System.IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(System.IntPtr argValue);

        /// <summary>
        /// A signed 32-bit index; the signature allows negative values such as -1, and any meaning
        /// given to them is the implementation's.
        /// </summary>
        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Deletion and touch timestamps are 32-bit unsigned. Unchecked C# arithmetic on them
        /// wraps, so 4294967295 + 1 stores 0.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations container crosses as an interface pointer; ViolationCount further down
        /// returns a plain int through its own slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared union and its owner are separate slots of different interface types;
        /// NewSharedUnion and NeedsToProcessSharedUnion further down are the only other members
        /// whose names mention shared unions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// VNext, VPrev and VTail have getters here and [In] setters below; the 3D-data getter
        /// between them has no setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// vNet uses the same IGroupImplementation type as the other group slots above but is
        /// declared separately, so it occupies a later vtable slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// UnionIndex is a signed 32-bit value and CreationTimestamp an unsigned one, so the
        /// timestamp wraps from 4294967295 to 0 under unchecked arithmetic while the index can hold
        /// negatives.
        /// </summary>
        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// The restriction set crosses by value as TKeepoutRestrictionsSet; InKeepoutRestriction
        /// and SetKeepoutPrimDefaultValues further down take the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In()] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Stores one one-byte result under an int index; the signature sets no upper bound on the
        /// index.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Returns one I1 flag and also writes a second one through the out parameter. Because that
        /// parameter is out-only, the caller's previous value is never sent to the callee, and a C#
        /// caller cannot read it until the call completes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// The clear operation also returns an I1 flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The parameter list is an [In] interface pointer for both export and import; the callee
        /// reads or writes through it but does not own it.
        /// </summary>
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// BeginModify, CheckBeginModify, CancelModify and CheckCancelModify each take one flag;
        /// EndCancelModify and CheckEndOrCancelModify take two; EndModify and CheckEndModify take a
        /// raw event-data pointer. The signatures do not enforce any calling order.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// argEventData is a raw pointer passed without marshaling, so whatever it points at must
        /// stay valid for the call and is not freed by the runtime; IntPtr.Zero arrives as null.
        /// </summary>
        void EndModify([System.Runtime.InteropServices.In()] System.IntPtr argEventData);

        void CancelModify([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([System.Runtime.InteropServices.In()] System.IntPtr argEventData);

        /// <summary>
        /// Same copy-mode argument as Replicate above, returned as the IPrimitiveImplementation
        /// type; a native caller must Release the returned pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        /// <summary>
        /// Takes no arguments; any defaults it applies cannot be chosen by the caller through this
        /// signature.
        /// </summary>
        void SetState_Default();

        /// <summary>
        /// Location is readable as one TCoordPointWrapper or as two ints through Getstate_x and
        /// Getstate_y, and writable the same two ways; nothing in the signatures ties the
        /// whole-point and per-axis slots together.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([System.Runtime.InteropServices.In()] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit point is two by-value ints, and the answer is one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        /// <summary>
        /// Returns a plain signed int; the violations container itself is reached through
        /// GetOperState_Violations.
        /// </summary>
        int ViolationCount();

        /// <summary>
        /// ForJumping, ForSelection, Children, ForPainting and WithSolderMask share the
        /// four-ref-int shape of GetState_BoundingRectangle and also return no flag, so an
        /// untouched value comes back as the caller's own input.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Unlike the other bounding-rectangle variants this one returns an I1 flag alongside the
        /// four ref ints; if the callee leaves a ref untouched the caller's starting value
        /// survives, so the flag is the only signal the signature offers about the result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// BSTR return: a native caller must SysFreeString it, and a null BSTR becomes a null
        /// managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// argGraphicalInterface is typed as object and marshaled as an IUnknown pointer, so any
        /// COM object can be passed; the TChangeScope result returns as an enum integer. The
        /// PreProcess, Execute and PostProcess variants below split the same name into three slots.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();

        /// <summary>
        /// No arguments or result; any failure surfaces only as a failing HRESULT or, for a managed
        /// caller, an exception.
        /// </summary>
        void RepositionInSpatialTree();

        /// <summary>
        /// This setter takes nothing but returns an I1 flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        /// <summary>
        /// The name is spelled IsRedundent, and that exact spelling is the member name callers must
        /// bind to.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        /// <summary>
        /// The board is an [In] interface pointer; the primary-warehouse pair above takes no board,
        /// while this spatial pair does.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The collection crosses as ref to an interface pointer, so the callee can read the
        /// caller's collection and also replace it with a different one. The marshaler Releases the
        /// old pointer and AddRefs the new one, and passing null lets the callee supply a
        /// collection.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// Same ref-interface shape as above, plus a TCoordRectWrapper passed [In] by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In()] RT_PCB.TCoordRectWrapper argRect);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In()] RT_PCB.TCoordRectWrapper argRect);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The search point goes in by value and the answer comes back through two ref ints plus an
        /// I1 flag; if the callee writes nothing, the caller's initial values come back unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// Returns an anchor index through one ref int; AnchorIndexToCoord below takes an index by
        /// value and returns its coordinates through two ref ints.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// HighLight, ConnectivelyInValidate and the four Hide/Show members below take no arguments
        /// and return nothing.
        /// </summary>
        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// Both take an [In] parameter list and return one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Coordinates are 32-bit signed ints, so a move offset is limited to
        /// −2147483648..2147483647 per axis.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        /// <summary>
        /// The rotation angle is a 64-bit double; SetState_RotateAroundXY below adds a by-value
        /// centre point before the same kind of angle.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// The axis is a plain int and the mirror operation an enum passed as an integer;
        /// SetState_Mirror takes the identical pair through its own slot.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Identifier, DescriptorString, DetailString and Handle all return BSTRs that a native
        /// caller must free; a null BSTR maps to a null string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In()] RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        void ResetIndex();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Import and export are split into unversioned, Version3, Version4, Version6 and Version7
        /// slots, each taking an [In] parameter list. Among the exports only
        /// Export_ToParameters_Version3 returns an I1 flag; the others return nothing.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The name is spelled RequiredParamterSpace, and callers must bind to that spelling; the
        /// result is a signed 32-bit int.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The flag parameter is named argAplyExtendData and crosses as one byte; the result is an
        /// interface pointer that a native caller must Release, and RevertPadTransformation below
        /// takes no arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();

        /// <summary>
        /// ObjectIdUseOwner and LockedUseOwner are read-only here.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for a given layer, and HasMaskExpansion returns one byte
        /// for the same layer argument.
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
        /// The container is [In], so the callee adds to the caller's container rather than
        /// replacing it; the two trailing flags each cross as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// The board arrives as an [In] interface pointer; On_RegisterWithSpatialWarehouse and the
        /// board-registration methods further down take the same type.
        /// </summary>
        void SetState_Board([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters are all read-only, returning ints, two enums passed as integers
        /// (TNetTopology and TPlaneConnectStyle), and one I1 flag.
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
        /// The two conversions swap argument and result types: percentage as double in and
        /// expansion as int out, then expansion as int in and percentage as double out. Converting
        /// a percentage to an int and back can therefore lose the fractional part, for example 12.5
        /// returning as a whole number.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        /// <summary>
        /// Selection has two setters, SetProperty_Selected and SetSelectedBitField, both taking a
        /// one-byte flag; they are separate slots, and nothing in the signatures makes them
        /// equivalent.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// From here to SetInPolygonUnshelving each flag is a getter and a Set counterpart taking a
        /// one-byte argB; only IsGroup, IsSmartUnion and the earlier DisplayOnHiddenLayers are
        /// getters without setters.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();

        /// <summary>
        /// The setter is named SetRealTimeDRCError while its reader above is DRCError, so the pair
        /// cannot be found by matching names.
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
        /// IsGroup has no setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();

        void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

        /// <summary>
        /// IsSmartUnion has no setter.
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
        /// The required version is an enum passed as an integer; the result is one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        /// <summary>
        /// A 32-bit unsigned value, read-only here, like GetDRCErrorColor above.
        /// </summary>
        uint GetHighLightColor();

        /// <summary>
        /// The Logical getters each return an interface pointer that a native caller must Release;
        /// the differential pair uses the primitive interface type rather than the group type.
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
        /// Origin coordinates are plain signed ints returned separately for X and Y.
        /// </summary>
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();

        /// <summary>
        /// CreateHandle and DestroyHandle take no arguments; HandleNeeded above is the only member
        /// whose name refers to handles and returns a flag.
        /// </summary>
        void CreateHandle();

        void DestroyHandle();

        /// <summary>
        /// Both resets take no arguments.
        /// </summary>
        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// Eight by-value arguments: a one-byte enable flag, a 32-bit unsigned colour, a float
        /// opacity, two ints, then three floats; because all are by value, nothing is written back
        /// to the caller.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The net list is an [In] container that the callee fills or reads in place; the caller
        /// keeps ownership.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        /// <summary>
        /// The three Swap methods take no arguments.
        /// </summary>
        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// The comparand is an [In] interface pointer; passing null sends a null pointer, and the
        /// signature says nothing about how that is handled.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// The layer set returns as an interface pointer; DefaultLayerForPlacement below returns a
        /// TV7_LayerWrapper by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one-byte flags;
        /// TryReplaceLayerByLayer returns nothing and takes its board before its map, the reverse
        /// of the other two.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        /// <summary>
        /// The layer argument is a by-value TV7_LayerWrapper; nothing is returned.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Returns the geometric data-model interface pointer; a native caller must Release it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        /// <summary>
        /// InKeepoutRestriction takes a restriction set by value, while
        /// IsPrimitiveInKeepoutRestriction further down takes a primitive instead.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        /// <summary>
        /// The name is the plural HelpObjectIDStrings, but the result is a single BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();

        /// <summary>
        /// Takes no arguments; NeedsToProcessSharedUnion below returns a one-byte flag.
        /// </summary>
        void NewSharedUnion();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The procedure object arrives as an [In] interface pointer of type IProcPrimitive.
        /// </summary>
        void ExpandPrimitive([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        /// <summary>
        /// HandleBeforeClear and HandleClear take no arguments.
        /// </summary>
        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Import and export of keepout restrictions each take an [In] parameter list.
        /// </summary>
        void Import_KeepoutRestrictions([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_KeepoutRestrictions([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ConvertToKeepoutPrim and ConvertKeepoutToPrim both return one byte and take no
        /// arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();

        /// <summary>
        /// The restriction set goes in by value with [In].
        /// </summary>
        void SetKeepoutPrimDefaultValues([System.Runtime.InteropServices.In()] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// X1, X2, Y1 and Y2 are read and written one coordinate at a time as signed ints, so
        /// setting all four is four separate calls with no way to change them together through
        /// these slots.
        /// </summary>
        int GetProperty_X1();

        void SetProperty_X1([System.Runtime.InteropServices.In()] int argValue);

        int GetProperty_X2();

        void SetProperty_X2([System.Runtime.InteropServices.In()] int argValue);

        int GetProperty_Y1();

        void SetProperty_Y1([System.Runtime.InteropServices.In()] int argValue);

        int GetProperty_Y2();

        void SetProperty_Y2([System.Runtime.InteropServices.In()] int argValue);

        /// <summary>
        /// Area is a double with both getter and setter; RectHeight and RectWidth further down are
        /// ints with getters only.
        /// </summary>
        double GetProperty_Area();

        void SetProperty_Area([System.Runtime.InteropServices.In()] double argValue);

        double GetProperty_Rotation();

        void SetProperty_Rotation([System.Runtime.InteropServices.In()] double argValue);

        /// <summary>
        /// RectHeight and RectWidth have no setters here.
        /// </summary>
        int GetProperty_RectHeight();

        int GetProperty_RectWidth();

        /// <summary>
        /// SetState_NativeRectangle takes four by-value ints, while GetState_NativeRectangle below
        /// returns them through four ref ints with no result flag.
        /// </summary>
        void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

        void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// The union type is an enum passed as its underlying integer in both directions.
        /// </summary>
        RT_PCB.TSmartUnionObjectType GetProperty_UnionType();

        void SetProperty_UnionType([System.Runtime.InteropServices.In()] RT_PCB.TSmartUnionObjectType argValue);

        /// <summary>
        /// Size is read and written as one TCoordPointWrapper value.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_Size();

        void SetProperty_Size([System.Runtime.InteropServices.In()] RT_PCB.TCoordPointWrapper argValue);

        /// <summary>
        /// The primitives container returns as an interface pointer and has no setter;
        /// FreePrimitives, RegisterWithGroupWarehouse and CancelGroupWarehouseRegistration further
        /// down are the other members whose names refer to primitives or the group warehouse.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ShowUnionShape();

        void SetProperty_ShowUnionShape([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Alignment has no SetProperty_ setter; the only writer is SetState_Alignment further
        /// down.
        /// </summary>
        RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ExpansionEnabled();

        void SetProperty_ExpansionEnabled([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RotationHandleEnabled();

        void SetProperty_RotationHandleEnabled([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_UseMiddleHandles();

        void SetProperty_UseMiddleHandles([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The offset is a signed int, so a negative offset such as −100 is expressible.
        /// </summary>
        int GetProperty_RotationHandleOffset();

        void SetProperty_RotationHandleOffset([System.Runtime.InteropServices.In()] int argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_AutoDeregisterable();

        void SetProperty_AutoDeregisterable([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The placeholder location is a TCoordPointWrapper slot; GetState_Placeholder and
        /// MoveByPlaceHolder further down are separate members.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();

        void SetProperty_PlaceHolderLocation([System.Runtime.InteropServices.In()] RT_PCB.TCoordPointWrapper argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Mirror();

        void SetProperty_Mirror([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// GetState_RotationCenter also has a ref-int overload further down; the two occupy
        /// different vtable slots and a type library shows the later one with a numeric suffix.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationCenter();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_SharedPrimitives();

        /// <summary>
        /// The board arrives as an [In] interface pointer; Invalidate and Refresh below take
        /// nothing.
        /// </summary>
        void DoDraw([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void Invalidate();

        void Refresh();

        /// <summary>
        /// All coordinates and the width are signed ints and argRelative crosses as one byte; the
        /// new track returns as an interface pointer that a native caller must Release.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argRelative);

        /// <summary>
        /// Centre, radius and width are ints; the two angles, named argngle1 and argngle2, are
        /// doubles.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);

        /// <summary>
        /// AddText has three overloads in consecutive slots. This one takes a by-value rectangle,
        /// an [In] BSTR, a template text object and an alignment enum; the other two take a point,
        /// a settings object and a ref TCoordPointWrapper that the callee can overwrite.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText([System.Runtime.InteropServices.In()] RT_PCB.TCoordRectWrapper argRect, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);

        /// <summary>
        /// argTextSize is ref, so the callee can both read the caller's value and write a new one
        /// back; argDoNotDraw crosses as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argString, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, int argTextWidth, int argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoNotDraw);

        /// <summary>
        /// Differs from the previous overload by dropping the width and height ints and adding
        /// argIsBold after argDoNotDraw; both flags are one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argString, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoNotDraw, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsBold);

        /// <summary>
        /// Two CalculateTextRect overloads: one measures an existing text object, the other takes a
        /// location, an [In] BSTR and a template; both return a TCoordRectWrapper by value.
        /// </summary>
        RT_PCB.TCoordRectWrapper CalculateTextRect([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);

        RT_PCB.TCoordRectWrapper CalculateTextRect([System.Runtime.InteropServices.In()] RT_PCB.TCoordPointWrapper argLocation, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argText, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

        /// <summary>
        /// Returns the created text object as an interface pointer; a null argValue string arrives
        /// as a null BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation CreateText([System.Runtime.InteropServices.In()] RT_PCB.TCoordPointWrapper argLocation, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

        void FreePrimitives();

        /// <summary>
        /// RegisterWithGroupWarehouse and CancelGroupWarehouseRegistration take one [In] primitive
        /// each; RegisterOnBoard and UnRegisterFromBoard take the board in the same way.
        /// </summary>
        void RegisterWithGroupWarehouse([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void CancelGroupWarehouseRegistration([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        void RegisterOnBoard([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void UnRegisterFromBoard([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Base point and placeholder are read-only through this interface.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_BasePoint();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();

        /// <summary>
        /// The offsets are by-value ints, and the primitive arrives as an [In] interface pointer.
        /// </summary>
        void NotifyPrimitiveMove(int argx, int argy, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The lock flag is set and read through a one-byte pair.
        /// </summary>
        void SetState_PrimitivesLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argLocked);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PrimitivesLocked();

        /// <summary>
        /// GetState_RotationHandle has three overloads: a by-value TCoordPointWrapper return, two
        /// ref ints, and four ref ints. In a type library the later two appear with numeric
        /// suffixes.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationHandle();

        void GetState_RotationHandle(ref int argPntX, ref int argPntY);

        void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);

        void GetState_RotationCenter(ref int argPntX, ref int argPntY);

        /// <summary>
        /// The input string arrives as an [In] BSTR the caller keeps ownership of; a null string
        /// arrives as a null BSTR.
        /// </summary>
        void FromString([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argStr);

        /// <summary>
        /// UpdateDynamicDrawPrimitives, MoveByPlaceHolder and UpdateBoundingRect take no arguments
        /// and return nothing.
        /// </summary>
        void UpdateDynamicDrawPrimitives();

        void MoveByPlaceHolder();

        void UpdateBoundingRect();

        /// <summary>
        /// A one-byte validity flag with no setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Valid();

        void SetState_Alignment([System.Runtime.InteropServices.In()] RT_PCB.TSmartUnionAlignmentType argValue);

        /// <summary>
        /// A signed int with no setter.
        /// </summary>
        int GetState_MaxHeight();

        /// <summary>
        /// The editing action is an enum passed as an integer; the answer is one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAccessible(RT_PCB.TEditingAction argAction);

        /// <summary>
        /// IsClearAllowedFor and Owns both take a primitive as an [In] interface pointer and return
        /// one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsClearAllowedFor([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRigid();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Owns([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// No arguments or result.
        /// </summary>
        void RebuildAfterLoad();

        /// <summary>
        /// The callback is an [In] interface the callee calls back through; argAddSmartUnions
        /// crosses as one byte ahead of it.
        /// </summary>
        void EnumObjects([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAddSmartUnions, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);

        /// <summary>
        /// DeleteObjectsFromUnion and CollectObjectsToUnionFromBoard take no arguments; any board
        /// or selection they use is not passed through these signatures.
        /// </summary>
        void DeleteObjectsFromUnion();

        void CollectObjectsToUnionFromBoard();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowSelectPrimsInUnion();

        /// <summary>
        /// The name is spelled ExplodeToPrimtives, and callers must bind to that spelling;
        /// argResetUnion crosses as one byte.
        /// </summary>
        void ExplodeToPrimtives([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argResetUnion);

        /// <summary>
        /// PlaceInSelection has two overloads, taking a selected-objects implementation or a group
        /// implementation, while RemoveFromSelection accepts only the group form.
        /// </summary>
        void PlaceInSelection([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);

        void PlaceInSelection([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

        void RemoveFromSelection([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

        /// <summary>
        /// The candidate primitive arrives [In], and the verdict is one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPrimitiveValidForUnion([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EditingHandlesEnabled();

        /// <summary>
        /// MultipleObjects, IsFilled, UsedImprovedRebuild, IsDefiningConstraintArea,
        /// IsConstraintArea and NeedRebuild are each a one-byte getter followed by an [In] one-byte
        /// setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_MultipleObjects();

        void SetProperty_MultipleObjects([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsFilled();

        void SetProperty_IsFilled([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_UsedImprovedRebuild();

        void SetProperty_UsedImprovedRebuild([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsDefiningConstraintArea();

        void SetProperty_IsDefiningConstraintArea([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsConstraintArea();

        void SetProperty_IsConstraintArea([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_NeedRebuild();

        void SetProperty_NeedRebuild([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns the options object as an interface pointer with no setter, so callers change
        /// options through the returned object rather than by replacing it here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ViaShielding_Options_intf.IViaShieldingOptionsImplementation GetProperty_Options();

        /// <summary>
        /// The last vtable slot; a member added after it changes no earlier slot numbers, unlike
        /// one inserted anywhere above.
        /// </summary>
        void RebuildAfterUpdate();
    }
}
