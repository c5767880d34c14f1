/*
 * Declares the COM-visible, IUnknown-based contract through which a pourable polygon primitive is
 * driven. It covers native and managed wrapper handles, state snapshots, geometry and bounding
 * boxes, mask and pour settings, flag pairs, registration hooks and parameter import and export.
 * No behaviour lives here: every member is a call across the interop boundary, so the marshaling
 * attributes fix the binary layout both sides share. The vtable holds QueryInterface, AddRef and
 * Release first, then each member below in declaration order; managed COM interop does not put the
 * listed base interfaces' members into this vtable. Reordering, inserting or deleting a
 * declaration, or changing the Guid, breaks callers built against the current layout.
 */
namespace Polyobj_intf
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Interface definition for IPourablePolygonImplementation.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("c428edab-821a-5b2a-9ed3-4e4a2f11b78e")]
    public interface IPourablePolygonImplementation : Polyobj_intf.IAbstractPolygonImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// As the first declared member this takes vtable slot 3, right after the three IUnknown
        /// methods; SetNativeWrapper is slot 4, and each later declaration takes the next slot. The
        /// handle comes back as nint, a pointer-sized integer (4 bytes in a 32-bit process, 8 in a
        /// 64-bit one) that the runtime neither tracks nor frees. Ownership of whatever it points
        /// at is therefore settled outside this contract.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        
        /// <summary>
        /// The handle is passed by value as a plain nint, so no marshaling, reference counting or
        /// validation happens on the way in. A stored value is only as valid as the native object
        /// behind it.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        
        /// <summary>
        /// UnmanagedType.Interface on System.Object is marshaled like an IUnknown pointer, so the
        /// caller gets a runtime-callable wrapper or the original managed object, never raw memory.
        /// A null pointer arrives as null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        /// <summary>
        /// InAttribute marks the object as flowing into the call only. For a by-value parameter
        /// that is already the default direction, so adding or removing it here does not change the
        /// marshaled call. The object crosses as an IUnknown-style pointer, matching the getter
        /// above.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// The bool is marshaled as I1: a single byte where 0 is false and any non-zero byte reads
        /// as true. Without the attribute, COM interop would default to a two-byte VARIANT_BOOL
        /// (true being -1), and the two sides would disagree on the width. Keep the same attribute
        /// on any bool that is added or changed in this interface.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        /// <summary>
        /// The result has the same interface type that Replicate returns and CopyTo accepts, so the
        /// three can be mixed without casts. A null interface pointer from the callee comes back as
        /// a managed null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        /// <summary>
        /// This is an opaque native address passed through untouched. Its width follows the process
        /// bitness, so narrowing it to int in a 64-bit process would drop the upper four bytes.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        
        /// <summary>
        /// The setter mirrors the getter's nint type. The runtime does not check the value, so any
        /// address stored here is trusted by whatever later reads it back.
        /// </summary>
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute()] nint argValue);
        
        /// <summary>
        /// Takes an RT_PCB.TCopyMode by value and returns the copy through
        /// IContainedObjectImplementation. Replicate_IPrimitiveImplementation further down takes
        /// the same mode type but returns an IPrimitiveImplementation, so pick the variant whose
        /// return type the caller needs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// Unlike Replicate, this writes into an object the caller already holds, using the same
        /// copy mode type. The interface pointer is in-only, so the callee cannot hand back a
        /// different object through it. It can still change the state of the object it was given,
        /// because only the reference is copied, not the object.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// PushSelfOnly takes no copy mode while PushState takes one; PopState, ClearLastState and
        /// GetProperty_LastState take none. Nothing in this interface pairs pushes with pops, so
        /// keeping them balanced is left to the implementation and its callers.
        /// </summary>
        void PushSelfOnly();
        
        void PushState(RT_PCB.TCopyMode argCopyMode);
        
        void PopState();
        
        void ClearLastState();
        
        /// <summary>
        /// The four coordinates come back through ref ints. C# requires each argument to be a
        /// definitely assigned variable before the call, and the incoming values are marshaled in
        /// as well as out. Get_BoundingRectangle below returns a rectangle as one
        /// RT_PCB.TCoordRectWrapper value instead of four separate ints.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        /// <summary>
        /// Two overloads share this name: this one takes nothing, and the next takes an
        /// IPCBDM_Primitive. COM vtables have no overloading, so each overload simply holds its own
        /// slot in declaration order, and swapping the two declarations would swap their slots.
        /// </summary>
        void InitAfterCreation();
        
        /// <summary>
        /// This overload takes the same IPCBDM_Primitive interface type as Init further down and as
        /// the getter GetProperty_DMPrimitive returns.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        /// <summary>
        /// Owner board is typed as the general IPrimitiveImplementation, not a board-specific
        /// interface. Any primitive implementation can therefore be passed to the setter, and
        /// callers must not assume a narrower type from the getter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        
        void SetInstance_OwnerBoard([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// System.Guid crosses by value as a 16-byte structure, with no string conversion. It is a
        /// separate member pair from the BSTR-based GetProperty_UniqueID and SetProperty_UniqueID.
        /// </summary>
        System.Guid GetGuid();
        
        void SetGuid([System.Runtime.InteropServices.InAttribute()] System.Guid argGuid);
        
        /// <summary>
        /// The three mask setters take different widths: ushort (16 bits, 0–65535), byte (8 bits,
        /// 0–255) and ushort again. Their readers are GetBitField1, GetState_BitField2 and
        /// GetState_BitField3 further down, with matching widths. Feeding a wider value needs an
        /// explicit cast that drops the high bits; for example, an int holding 511 cast to byte in
        /// an unchecked context becomes 255.
        /// </summary>
        void SetBitField1(ushort argMask);
        
        void SetBitField2(byte argMask);
        
        void SetBitField3(ushort argMask);
        
        /// <summary>
        /// The memory slot is chosen by a plain int index. Nothing in the signature bounds it, so
        /// the valid range, and what happens outside it, is fixed by the implementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        
        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// IsPreRoute, the two DanglingEnd flags, the two ForceHollow draw flags and InBackground
        /// are all single-byte bool get/set pairs. WasInBoard, declared among them, has a getter
        /// but no setter in this interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        
        void SetProperty_IsPreRoute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        
        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        
        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        
        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        
        void SetProperty_InBackground([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The layer kind map crosses as an interface pointer, so getter and setter share object
        /// identity with the caller rather than copying the map's contents. The same map type is
        /// taken by TryReplaceLayerByKind and TryReplaceLayerByKindMap.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        
        void SetState_LayerKindMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        
        /// <summary>
        /// The getter widths match the setters above: ushort, byte, ushort. Note the inconsistent
        /// naming, with GetBitField1 but GetState_BitField2 and GetState_BitField3, when searching
        /// for the reader of a given field.
        /// </summary>
        ushort GetBitField1();
        
        byte GetState_BitField2();
        
        ushort GetState_BitField3();
        
        /// <summary>
        /// IndexForSave is a signed int with a matching setter below. LocalUniqueID is a uint with
        /// no setter in this interface, so through this contract it is read-only.
        /// </summary>
        int GetState_IndexForSave();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        uint GetState_LocalUniqueID();
        
        /// <summary>
        /// vIndex and vTag are ushort, so they hold 0–65535. Storing a larger int requires a cast
        /// that wraps: for example, 65536 cast to ushort becomes 0.
        /// </summary>
        ushort GetState_vIndex();
        
        ushort GetState_vTag();
        
        void SetState_IndexForSave([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        void SetState_vIndex([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        
        void SetState_vTag([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        
        /// <summary>
        /// The DRC-check flag has both a getter and this setter. Like the other bool members it is
        /// marshaled as a single byte.
        /// </summary>
        void SetState_InDRCCheck([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Mask expansion is exposed twice: these *Direct accessors and the non-Direct set further
        /// down, each with a TMaskExpansionMode and an int manual expansion. The interface does not
        /// say how the two sets relate, so do not assume a write through one is visible through the
        /// other.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        
        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_PasteMaskManualExpansionDirect();
        
        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        
        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_SolderMaskManualExpansionDirect();
        
        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// Returns the data-model primitive through its interface. Init and the second
        /// InitAfterCreation overload take this same IPCBDM_Primitive type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        /// <summary>
        /// The non-Direct mask set adds plain PasteMaskExpansion and SolderMaskExpansion ints next
        /// to the manual value and mode. Its setters omit InAttribute, which changes nothing for
        /// by-value ints and enums.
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
        /// The Enabled family has seven getters and seven matching setters: plain, _Direct, and the
        /// vNet, vPolygon, vComponent, vCoordinate and vDimension variants. Keep the pairs in step
        /// when adding a variant, because each one also adds a vtable slot.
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
        
        void SetProperty_Enabled([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_Direct([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vNet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// DynamicDraw and DrawAsPreview below are plain one-byte flag pairs with a Get_/Set_
        /// prefix rather than GetProperty_/SetProperty_.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        
        void Set_DynamicDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The ID crosses as a BSTR, a length-prefixed UTF-16 string, and the marshaler converts it
        /// to a managed string. A null managed string passed to the setter arrives as a null BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        
        void SetProperty_UniqueID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        
        void Set_DrawAsPreview([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Propagation delay is a double, an 8-byte IEEE value passed by value, so fractional
        /// values survive the call unchanged.
        /// </summary>
        double GetState_PropagationDelay();
        
        void SetState_PropagationDelay([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        /// <summary>
        /// The cavity flag has a getter only in this interface. The pad owner below is a full
        /// get/set pair typed as IPrimitiveImplementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        
        void SetState_PadOwner([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// Returns the RT_PCB.TObjectId type. GetState_ObjectIdUseOwner further down returns the
        /// same type, so compare which of the two a caller needs.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        
        /// <summary>
        /// Redraw queueing is a one-byte bool pair. Its setter has no InAttribute, which makes no
        /// difference for a by-value parameter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        
        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The layer travels as an RT_PCB.TV7_LayerWrapper with no MarshalAs attribute, so it uses
        /// that type's default marshaling. The same wrapper type appears in every per-layer query
        /// in this interface.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        
        /// <summary>
        /// Modification state and the DRC colour and state below have getters only. The DRC colour
        /// is a uint, a full 32-bit unsigned value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        
        uint GetDRCErrorColor();
        
        RT_PCB.TDRCState GetDRCState();
        
        /// <summary>
        /// Paste-mask enablement, manual enablement and use-percent are one-byte flags, while the
        /// two percentages are doubles. Percentages therefore keep fractions, whereas the int
        /// expansions elsewhere do not.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        
        void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        
        void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        
        void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        double GetState_PasteMaskPercent();
        
        void SetState_PasteMaskPercent([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        
        void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        double GetState_PasteMaskManualPercent();
        
        void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        /// <summary>
        /// The OperState accessors start here. IsModifying is a bool pair and SelectionMemoryFlags
        /// a byte pair, holding 0–255 with no sign.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        
        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        byte GetOperState_SelectionMemoryFlags();
        
        void SetOperState_SelectionMemoryFlags(byte argValue);
        
        /// <summary>
        /// The back and forward connected primitives are IPrimitiveImplementation pointers in both
        /// directions. Setting one passes the caller's object by reference, not a copy.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        
        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        
        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// ConnectiveNode, like FFPGAPin further down, is a raw nint with no managed lifetime. Its
        /// value must be kept at full pointer width.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        
        void SetOperState_ConnectiveNode(nint argValue);
        
        /// <summary>
        /// The preview colour is a uint and the preview opacity a float, a 4-byte single. These are
        /// the same types SetState_Preview takes for its colour and opacity arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        
        void SetOperState_PreviewColor(uint argValue);
        
        float GetOperState_PreviewOpacity();
        
        void SetOperState_PreviewOpacity(float argValue);
        
        /// <summary>
        /// Six OperState group pointers share the IGroupImplementation type: vPolygon, vComponent,
        /// vCoordinate, vDimension and vLibComponent here, and vNet further down. The types alone
        /// cannot catch passing the wrong group to a setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        
        void SetOperState_vPolygon([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        
        void SetOperState_vComponent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        
        void SetOperState_vCoordinate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        
        void SetOperState_vDimension([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        
        void SetOperState_vLibComponent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        nint GetOperState_FFPGAPin();
        
        void SetOperState_FFPGAPin(nint argValue);
        
        /// <summary>
        /// SubPolyIndex here and UnionIndex further down are signed ints. A negative value is
        /// representable and nothing in the signature forbids it.
        /// </summary>
        int GetOperState_SubPolyIndex();
        
        void SetOperState_SubPolyIndex(int argValue);
        
        /// <summary>
        /// The timestamps are uint, 0 to 4294967295. Casting one to int reinterprets the high
        /// values as negative: for example, 3000000000u becomes -1294967296. Compare them as uint.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        
        void SetOperState_DeletionTimestamp(uint argValue);
        
        uint GetOperState_TouchTimestamp();
        
        void SetOperState_TouchTimestamp(uint argValue);
        
        /// <summary>
        /// Violations are handed over as a whole container interface. ViolationCount further down
        /// returns an int count.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        
        void SetOperState_Violations([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        
        /// <summary>
        /// The shared union and its owner are interface pointers. NewSharedUnion and
        /// NeedsToProcessSharedUnion further down act on the same state without taking arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        
        void SetOperState_vSharedUnion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        
        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// VNext, VPrev and VTail getters come first, followed by the 3D data getter and then the
        /// three setters. That interleaving fixes their vtable slots, so new link members go
        /// elsewhere.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        /// <summary>
        /// The 3D data has a getter only. IsData3DDefined further down is a separate one-byte
        /// query, and GetProperty_GroupData3D returns a different interface,
        /// I3DGroupDataImplementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        
        void SetProperty_VNext([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VPrev([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VTail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        void SetOperState_vNet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        /// <summary>
        /// UnionIndex and CreationTimestamp follow the same int and uint rules as SubPolyIndex and
        /// the other timestamps.
        /// </summary>
        int GetOperState_UnionIndex();
        
        void SetOperState_UnionIndex(int argValue);
        
        uint GetOperState_CreationTimestamp();
        
        void SetOperState_CreationTimestamp(uint argValue);
        
        /// <summary>
        /// The restrictions travel as an RT_PCB.TKeepoutRestrictionsSet value. Get_KeepoutEnabled
        /// has no setter, and InKeepoutRestriction further down takes a set of the same type to
        /// test against.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.InAttribute()] RT_PCB.TKeepoutRestrictionsSet argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        
        /// <summary>
        /// Results are addressed by an int index with no bounds stated in the signature. The result
        /// itself is a one-byte bool.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        
        /// <summary>
        /// Two values come back: the bool return and the out bool. An out argument needs no initial
        /// value, so read argExpressionResult only as the implementation's contract for the return
        /// value allows.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        
        /// <summary>
        /// Clearing returns a one-byte bool rather than void, so a caller can see a result from the
        /// clear.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        
        /// <summary>
        /// Takes no arguments. The broader SetState_SwapLayerPairs further down is also
        /// parameterless.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        
        /// <summary>
        /// The parameter list is passed in-only, but only the reference is in-only: the callee can
        /// still write entries into the caller's list object. That is how the export reaches the
        /// caller.
        /// </summary>
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Init takes the same IPCBDM_Primitive type as the second InitAfterCreation overload. The
        /// interface does not order the two calls.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        /// <summary>
        /// The modify set consists of BeginModify with a push flag, EndModify with an nint event
        /// payload, CancelModify with a pop flag, and EndCancelModify taking both a finish flag and
        /// a pop flag. The interface enforces no ordering between them.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        
        /// <summary>
        /// The event data is a raw nint passed in. What it points at, and who frees it, is not
        /// expressed here.
        /// </summary>
        void EndModify([System.Runtime.InteropServices.InAttribute()] nint argEventData);
        
        void CancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        void EndCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// The Check* variants mirror the plain modify calls one for one, with the same argument
        /// types. CheckEndOrCancelModify calls its first flag argIsFinishModify where
        /// EndCancelModify says argDoFinishModify.
        /// </summary>
        void CheckBeginModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        
        void CheckCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndOrCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndModify([System.Runtime.InteropServices.InAttribute()] nint argEventData);
        
        /// <summary>
        /// Same copy mode type as Replicate, but the copy comes back typed as
        /// IPrimitiveImplementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// Viewable object ID is read-only here. SetState_Default takes nothing, and
        /// PolyShapeSetState_Default further down is a separate member.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        void SetState_Default();
        
        /// <summary>
        /// Location is exposed as one TCoordPointWrapper value and also as separate Getstate_x and
        /// Getstate_y ints, with matching setters. GetProperty_x and GetProperty_y further down are
        /// distinct members despite the similar names.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        
        int Getstate_x();
        
        int Getstate_y();
        
        void SetState_Location([System.Runtime.InteropServices.InAttribute()] RT_PCB.TCoordPointWrapper argLocation);
        
        void Setstate_x(int argx);
        
        void Setstate_y(int argy);
        
        /// <summary>
        /// Hit tests take a point as two signed 32-bit ints and answer with a one-byte bool. The
        /// same shape is used by GetState_DragTest, PolyShapePointInPolygon,
        /// GetState_HitTestOutline and GetState_UltraStrictHitTest.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        
        int ViolationCount();
        
        /// <summary>
        /// Each of these bounding-box variants writes four ref ints in low-X, low-Y, high-X, high-Y
        /// order, like GetState_BoundingRectangle. Callers must pass assigned variables.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// Of the ref-based bounding-box members, only this one also takes a layer and returns a
        /// bool alongside the four refs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// Returned as a BSTR converted to a managed string. Identifier, descriptor, detail, handle
        /// and short-descriptor strings further down come back the same way.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// Import_FromUser has the same signature as Import_FromUser_Execute. PreProcess and
        /// PostProcess take nothing, which lets a caller split the import into three calls. The
        /// graphical interface argument crosses as an IUnknown-style object pointer.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PreProcess();
        
        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PostProcess();
        
        /// <summary>
        /// IsHidden and IsFreePrimitive are argument-less one-byte queries.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        /// <summary>
        /// Takes nothing. RepositionPrimitiveInSpatialTree further down takes a primitive argument
        /// instead.
        /// </summary>
        void RepositionInSpatialTree();
        
        /// <summary>
        /// Returns a one-byte bool. FastSetState_XSizeYSize further down has the identical
        /// signature.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        /// <summary>
        /// SetState_LayersUsed and SetState_LayersUsedArray further down are separate parameterless
        /// members.
        /// </summary>
        void SetState_LayersUsed();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        
        /// <summary>
        /// Primary warehouse registration and its cancellation take nothing, while the spatial pair
        /// below takes the board as an IPrimitiveImplementation.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        
        void On_CancelPrimaryWarehouseRegistration();
        
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The coordinates collection is a ref interface pointer, so the callee may replace the
        /// caller's reference with a different object as well as fill it. Read the variable again
        /// after the call, and pass an assigned variable, possibly null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// The InRect variants add an in-only RT_PCB.TCoordRectWrapper. Otherwise they share the
        /// ref-collection and bool-return shape of the plain fill calls.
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
        /// The closest point is written through two ref ints alongside a one-byte bool result.
        /// ClosestAnchor_Index writes an int index of the same type that AnchorIndexToCoord takes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        
        /// <summary>
        /// HighLight, ConnectivelyInValidate and the show/hide calls for net connects and jumpers
        /// take and return nothing. Any effect is internal to the implementation.
        /// </summary>
        void HighLight();
        
        void ConnectivelyInValidate();
        
        void HideNetConnects();
        
        void ShowNetConnects();
        
        void HideNetJumpers();
        
        void ShowNetJumpers();
        
        /// <summary>
        /// Both take an in-only parameter list and return a one-byte bool, unlike the void
        /// Import_FromParameters family.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Moves take two signed 32-bit ints. MoveByXY, FastMoveByXY and MoveVerticesByXY share
        /// that shape with MoveToXY, so the types cannot tell an offset from a target.
        /// </summary>
        void FreeRotate(int argx, int argy);
        
        void MoveByXY(int argx, int argy);
        
        void FastMoveByXY(int argx, int argy);
        
        void MoveToXY(int argx, int argy);
        
        /// <summary>
        /// Rotation angles are doubles. FreeRotate takes two ints and no angle, and RotateAroundXY
        /// takes a point and an angle.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        
        /// <summary>
        /// Mirror and swap-to-other-side take an int axis and an RT_PCB.TMirrorOperation. Any int
        /// compiles as the axis, so its valid values are fixed by the implementation.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_SwapLayerPairs();
        
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        
        /// <summary>
        /// Takes the layer wrapper in-only and answers with a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.InAttribute()] RT_PCB.TV7_LayerWrapper argLayer);
        
        void ResetIndex();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        
        /// <summary>
        /// Parameter import and export exist as an unversioned pair plus Version3, Version4,
        /// Version6 and Version7 pairs. Each takes an in-only IParameterList whose contents the
        /// callee can still read or write.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version4([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version4([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version6([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version6([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version7([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version7([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Returns an int size. The name is spelled Paramter and must stay that way for callers
        /// that bind by name.
        /// </summary>
        int RequiredParamterSpace();
        
        void Import_FromParameters_Version3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Of the parameter exports, only Version3 returns a bool; the other exports return
        /// nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Returns a primitive interface and takes a one-byte flag. RevertPadTransformation takes
        /// nothing, so whatever it undoes is held by the implementing object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        
        void RevertPadTransformation();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        
        /// <summary>
        /// The UseOwner pair returns an object id and a one-byte locked flag.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        /// <summary>
        /// Per-layer expansion comes back as an int. HasMaskExpansion, HasPasteMaskExpansion and
        /// HasSolderMaskExpansion are separate one-byte queries.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        /// <summary>
        /// NormalizeComponentRotation and RemoveFromGraphicalView take nothing.
        /// </summary>
        void NormalizeComponentRotation();
        
        void RemoveFromGraphicalView();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        
        /// <summary>
        /// The container is passed in-only, so found primitives can reach the caller only by being
        /// added to that container object. The two trailing flags are single bytes.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        
        /// <summary>
        /// Returns nothing: any result has to arrive through the passed container, and the layer is
        /// taken by value.
        /// </summary>
        void GetTouchedPadVia([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        
        void SetState_Board([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The calculated values are read-only ints or enums with no setters, so they cannot be
        /// overridden through this contract.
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
        /// One direction returns an int expansion from a double percentage, and the other a double
        /// from an int. A round trip through the int cannot keep any fraction below one unit.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        
        /// <summary>
        /// Selection has two setters, SetProperty_Selected and SetSelectedBitField, with the same
        /// one-byte argument. The interface does not say how they differ.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// From here the flags are mostly get/set pairs of one-byte bools named Flag and SetFlag. A
        /// few, such as IsGroup, IsSmartUnion and IsElectricalPrim, have no setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        
        void SetPrimUsed([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// DRCError is read with this name but written through SetRealTimeDRCError, so search for
        /// both when tracing the flag.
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
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        
        void SetTearDrop([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// Tenting, paste, test-point and assembly test-point flags each come in top and bottom
        /// variants; tenting also has a plain one. SwapTenting, SwapFabricationTestPoint and
        /// SwapAssemblyTestPoint further down are parameterless.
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
        /// InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension and
        /// InPolygonUnshelving are all one-byte get/set pairs.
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
        /// Takes an RT_PCB.TAdvPCBFileFormatVersion by value and returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        
        /// <summary>
        /// The highlight colour is a uint, matching the width of the DRC error colour and the
        /// preview colour.
        /// </summary>
        uint GetHighLightColor();
        
        /// <summary>
        /// The logical net, component and polygon come back as IGroupImplementation, while the
        /// differential pair comes back as IPrimitiveImplementation.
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
        /// The board origin is returned as two signed ints, one per axis.
        /// </summary>
        int GetBoardOriginX();
        
        int GetBoardOriginY();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle take no arguments. GetState_Handle is a
        /// separate member that returns a BSTR string, not a native handle.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        
        void CreateHandle();
        
        void DestroyHandle();
        
        /// <summary>
        /// ResetUniqueIds and ResetGuids take nothing.
        /// </summary>
        void ResetUniqueIds();
        
        void ResetGuids();
        
        /// <summary>
        /// Takes eight positional values: an I1 bool, a uint colour, a float opacity, int Z and
        /// height, and three float scale factors. Adjacent floats and ints of the same type can be
        /// swapped without a compile error, so keep the argument order exact.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        
        /// <summary>
        /// The net list container is in-only, so gathered nets can reach the caller only through
        /// that container object.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        
        void SwapAssemblyTestPoint();
        
        void SwapFabricationTestPoint();
        
        void SwapTenting();
        
        /// <summary>
        /// Compares against another primitive interface and returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        /// <summary>
        /// Forbidden layers come back as an IPCB_LayerSet interface, and the default placement
        /// layer as a wrapper value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        
        /// <summary>
        /// The three layer-replace members order their arguments differently: ByKind takes map,
        /// kind, board; ByKindMap takes map, board; ByLayer takes board, map and returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void TryReplaceLayerByLayer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        
        /// <summary>
        /// Takes only a layer wrapper and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        /// <summary>
        /// Takes the pad as an in-only IPrimitiveImplementation.
        /// </summary>
        void ApplyPadSpecificProperties([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        
        /// <summary>
        /// IsSplitPlaneRegion is a one-byte query, and SetKeepoutIfPrimOnKeepOutLayer takes
        /// nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        
        void SetKeepoutIfPrimOnKeepOutLayer();
        
        /// <summary>
        /// Returned as a BSTR string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        
        /// <summary>
        /// NewSharedUnion takes nothing, and NeedsToProcessSharedUnion answers with a one-byte
        /// bool.
        /// </summary>
        void NewSharedUnion();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        /// <summary>
        /// Takes the same IProcPrimitive callback interface as the second ProcessItems overload.
        /// </summary>
        void ExpandPrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate parameterless calls. The interface does
        /// not enforce calling them in that order.
        /// </summary>
        void HandleBeforeClear();
        
        void HandleClear();
        
        /// <summary>
        /// x, y, lx, ly, hx and hy are plain int get/set pairs. They are distinct from Getstate_x,
        /// Getstate_y and the ref-based bounding-box members, even where names overlap.
        /// </summary>
        int GetProperty_x();
        
        void SetProperty_x([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_y();
        
        void SetProperty_y([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_lx();
        
        void SetProperty_lx([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_ly();
        
        void SetProperty_ly([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_hx();
        
        void SetProperty_hx([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_hy();
        
        void SetProperty_hy([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// The Sel* accessors are four more int get/set pairs, one per corner coordinate name.
        /// </summary>
        int GetProperty_SelLowX();
        
        void SetProperty_SelLowX([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_SelLowY();
        
        void SetProperty_SelLowY([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_SelHighX();
        
        void SetProperty_SelHighX([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        int GetProperty_SelHighY();
        
        void SetProperty_SelHighY([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        /// <summary>
        /// Primitive lock is a one-byte bool pair, separate from TempLocked and
        /// GetState_LockedUseOwner.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PrimitiveLock();
        
        void SetProperty_PrimitiveLock([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
        
        /// <summary>
        /// Returns the whole container interface. GetPrimitiveAt, GetPrimitiveCount, ProcessItems
        /// and Contains further down query it member by member.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Container();
        
        /// <summary>
        /// Group warehouse registration and cancellation each take one in-only primitive interface.
        /// </summary>
        void RegisterWithGroupWarehouse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        void CancelGroupWarehouseRegistration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        /// <summary>
        /// Cancellation comes in a per-primitive form and two argument-less forms;
        /// RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations further down adds a one-byte
        /// free flag.
        /// </summary>
        void CancelPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void CancelAllPrimitivePrimaryWarehouseRegistrations();
        
        void CancelAllPrimitiveRegistrations();
        
        void FreePrimitives();
        
        /// <summary>
        /// Lookup takes an int position and an RT_PCB.TObjectId, and the count takes an
        /// RT_PCB.TObjectSet. The types alone do not tie a position to a count.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);
        
        int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
        
        /// <summary>
        /// Two overloads differ only in the callback type, AbstractContainer_intf.IItemMethod or
        /// Datalib0_intf.IProcPrimitive. Each holds its own vtable slot in declaration order.
        /// </summary>
        void ProcessItems([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
        
        void ProcessItems([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        
        /// <summary>
        /// Takes the layer wrapper by value, separately from SetInstance_Layer declared earlier.
        /// </summary>
        void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
        
        void SetState_LayersUsedArray();
        
        /// <summary>
        /// The one-byte flag is named argHiddenOnly.
        /// </summary>
        void RemoveAutoInsertedConnectionsFromGroup([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argHiddenOnly);
        
        void SetUnionIndexForAll();
        
        /// <summary>
        /// Per-layer usage is read and written by layer wrapper with a one-byte bool.
        /// ClearLayerUsed takes nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
        
        void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Takes an AbstractContainerDefs.ContainerKind and also returns one. Which kind the return
        /// reports is fixed by the implementation.
        /// </summary>
        AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
        
        void ClearLayerUsed();
        
        /// <summary>
        /// AreaSize and Area are separate double pairs. FAreaValidDirect further down is a one-byte
        /// pair.
        /// </summary>
        double GetProperty_AreaSize();
        
        void SetProperty_AreaSize([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        /// <summary>
        /// Editing is a bool pair, while graphical edit mode and modification mode use PolyObjDefs
        /// enums.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Editing();
        
        void SetProperty_Editing([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        PolyObjDefs.TPolygonGraphicallyEditMode GetProperty_GraphicallyEditMode();
        
        void SetProperty_GraphicallyEditMode([System.Runtime.InteropServices.InAttribute()] PolyObjDefs.TPolygonGraphicallyEditMode argValue);
        
        PolyObjDefs.TPolygonModificationMode GetProperty_ModificationMode();
        
        void SetProperty_ModificationMode([System.Runtime.InteropServices.InAttribute()] PolyObjDefs.TPolygonModificationMode argValue);
        
        /// <summary>
        /// GetProperty_DrawTrackOutline and GetDrawTrackOutline further down are separate members
        /// with the same return type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DrawTrackOutline();
        
        /// <summary>
        /// The shape comes back as IPolygonalShapeImplementation, the same type UpdateShape takes
        /// as its second argument.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_Shape();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.AbstractPolygon.IPCBDM_AbstractPolygon GetProperty_DMAbstractPolygon();
        
        double GetProperty_Area();
        
        void SetProperty_Area([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FAreaValidDirect();
        
        void SetProperty_FAreaValidDirect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetDrawTrackOutline();
        
        /// <summary>
        /// Border width is a signed int.
        /// </summary>
        int GetBorderWidth();
        
        void PolyShapeSetState_Default();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolyShapePointInPolygon(int argHitX, int argHitY);
        
        void PolyShapeGetState_BoundingRectangle(ref int argLx, ref int argLy, ref int argHx, ref int argHy);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_HitTestOutline(int argHitX, int argHitY);
        
        /// <summary>
        /// Segment replicas come back as raw nint values, so the runtime manages none of their
        /// lifetime. The line variant also takes the next segment.
        /// </summary>
        nint ReplicateArcSegment(RT_PCB.TPolySegment argSegment);
        
        nint ReplicateLineSegment(RT_PCB.TPolySegment argSegment, RT_PCB.TPolySegment argNextSegment);
        
        /// <summary>
        /// Both tests take one in-only primitive interface and return a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_HitPrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PrimitiveCompletelyInside([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void MoveVerticesByXY(int argx, int argy);
        
        /// <summary>
        /// Takes an in-only primitive, unlike the parameterless RepositionInSpatialTree.
        /// </summary>
        void RepositionPrimitiveInSpatialTree([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        void UpdateShape([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        
        void RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argFreePrimitives);
        
        /// <summary>
        /// The segments container is in-only, so segments can reach the caller only through the
        /// container object itself.
        /// </summary>
        void FillSegmentsList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSegmentsList);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AcceptsLayer(RT_PCB.TV7_LayerWrapper argLayer);
        
        /// <summary>
        /// Save and Restore take and return nothing, so any saved mode is held by the implementing
        /// object, not the caller.
        /// </summary>
        void SaveModificationMode();
        
        void RestoreModificationMode();
        
        /// <summary>
        /// Pour settings start here as one-byte flags, int values, doubles, BSTR strings and an
        /// RT_PCB.TPolygonPourOver enum, each in get/set pairs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InRepour();
        
        void SetProperty_InRepour([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        int GetProperty_PourIndex();
        
        void SetProperty_PourIndex([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_AutoGenerateName();
        
        void SetProperty_AutoGenerateName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        
        void SetProperty_Name([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InShelving();
        
        void SetProperty_InShelving([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_UseTiling();
        
        void SetProperty_UseTiling([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_PolygonPourInvalid();
        
        void SetProperty_PolygonPourInvalid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_FName();
        
        void SetProperty_FName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ArcPourMode();
        
        void SetProperty_ArcPourMode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_AvoidObsticles();
        
        void SetProperty_AvoidObsticles([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        RT_PCB.TPolygonPourOver GetProperty_PourOver();
        
        void SetProperty_PourOver([System.Runtime.InteropServices.InAttribute()] RT_PCB.TPolygonPourOver argValue);
        
        /// <summary>
        /// The neck width threshold is an int. NeckWidthFromRule is a separate bool pair whose
        /// setter omits InAttribute, which changes nothing for a by-value bool.
        /// </summary>
        int GetProperty_NeckWidthThreshold();
        
        void SetProperty_NeckWidthThreshold([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_NeckWidthFromRule();
        
        void SetProperty_NeckWidthFromRule([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RemoveIslandsByArea();
        
        void SetProperty_RemoveIslandsByArea([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RemoveNarrowNecks();
        
        void SetProperty_RemoveNarrowNecks([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The island area threshold is a double and the arc approximation an int, so only the
        /// former carries fractions.
        /// </summary>
        double GetProperty_IslandAreaThreshold();
        
        void SetProperty_IslandAreaThreshold([System.Runtime.InteropServices.InAttribute()] double argValue);
        
        int GetProperty_ArcApproximation();
        
        void SetProperty_ArcApproximation([System.Runtime.InteropServices.InAttribute()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RemoveDead();
        
        void SetProperty_RemoveDead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_OptimalVoidRotation();
        
        void SetProperty_OptimalVoidRotation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ObeyPolygonCutout();
        
        void SetProperty_ObeyPolygonCutout([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Dead copper crosses as a BSTR string, not a bool or enum.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_DeadCopper();
        
        void SetProperty_DeadCopper([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.PourablePolygon.IPCBDM_PourablePolygon GetProperty_DMPourablePolygon();
        
        /// <summary>
        /// The F*Direct pairs cover auto-name generation, auto-name invalidation, the auto-name
        /// string, optimal void rotation and polygon cutout. They sit beside the non-Direct
        /// accessors of similar names, and this interface does not link the two.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FAutoGenerateNameDirect();
        
        void SetProperty_FAutoGenerateNameDirect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FAutoNameInvalidateDirect();
        
        void SetProperty_FAutoNameInvalidateDirect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_FAutoNameDirect();
        
        void SetProperty_FAutoNameDirect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FOptimalVoidRotationDirect();
        
        void SetProperty_FOptimalVoidRotationDirect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_FObeyPolygonCutoutDirect();
        
        void SetProperty_FObeyPolygonCutoutDirect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Takes the same int point and one-byte result as the other hit tests.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_UltraStrictHitTest(int argHitX, int argHitY);
        
        /// <summary>
        /// RemovePouredRegions, Rebuild and CopperPourValidate take nothing, so their inputs are
        /// held by the implementing object.
        /// </summary>
        void RemovePouredRegions();
        
        void Rebuild();
        
        void CopperPourValidate();
        
        /// <summary>
        /// Invalidating and updating the auto name are separate parameterless calls. GetDefaultName
        /// returns a BSTR string.
        /// </summary>
        void SetState_AutoNameInvalidate();
        
        void UpdateAutoName();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDefaultName();
        
        /// <summary>
        /// The last declared member, so it holds the highest vtable slot. New members belong after
        /// it so that every earlier slot keeps its position.
        /// </summary>
        void ResetPolygonState();
    }
}
