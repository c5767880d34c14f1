/*
 * Declares the COM-visible interface through which native and managed code call one object that
 * exposes rule members (scopes, priority, minimum and maximum limits and delays) alongside a large
 * set of primitive state members. Every call crosses the interop boundary. Bools travel as single
 * bytes, strings as BSTRs, object references as COM interface pointers, raw handles as
 * pointer-sized integers and enums as their underlying integers. Callers reach each member through
 * a vtable slot fixed by declaration order, so the order of members is part of the contract.
 * Several members come as named pairs or groups, such as BeginModify with EndModify or PushState
 * with PopState, but the signatures enforce no order among them.
 */
using BaseImplementation_intf;
using RT_ParameterList;
using RT_PCB;
using ContainedObject_intf;
using Rule_Abstract_intf;
using Datalib0_intf;
using AbstractContainer_intf;
using System.Runtime.InteropServices;

namespace Rule_MaxMinLength_intf
{
    /// <summary>
    /// These three attributes fix the binary shape together. ComVisible exposes the interface to
    /// COM even where the assembly default hides types. InterfaceIsIUnknown gives an early-bound
    /// vtable that begins after the three IUnknown slots and has no IDispatch entries, so callers
    /// cannot bind to members by name. The Guid is the interface ID that QueryInterface is asked
    /// for, and changing it stops existing native callers from obtaining the interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("cb76aa07-ef2d-5393-b1ba-e2168f824a68")]
    public interface IMaxMinLengthConstraintImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// COM interop builds this interface's vtable only from the members declared in its own
        /// body, in order; the base interfaces on the declaration add no slots here. Inserting,
        /// removing or reordering any member below shifts every later slot, and a native caller
        /// built against the old layout would then invoke the wrong method. The wrapper handle is
        /// an nint: four bytes in a 32-bit process and eight in a 64-bit one. Storing it in an int
        /// would cut off the upper half on 64-bit.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// The setter takes the same pointer-sized value that the getter returns; the marshaler
        /// copies it through as a number, zero included, without following it.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// Returning object with UnmanagedType.Interface marshals like IUnknown: the native side
        /// receives an IUnknown pointer, and a null return arrives as a null pointer. No member
        /// here is marked PreserveSig, so each maps to a slot that returns an HRESULT and moves the
        /// managed return value to a trailing out parameter. An exception thrown by a managed
        /// implementation reaches a native caller as a failing HRESULT instead of unwinding across
        /// the boundary.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The incoming object is marshaled inward only: a native caller's IUnknown pointer is
        /// wrapped for managed code, and a null pointer arrives as null.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.InAttribute][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte. Managed true is sent as 1 and false as 0,
        /// and any nonzero native byte is read as true. Without the attribute, the COM default for
        /// bool is a two-byte VARIANT_BOOL whose true is -1, so removing it changes the encoding
        /// that native callers expect.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The previous state comes back as a contained-object interface pointer. The signature
        /// allows null, which crosses as a null pointer, so a caller cannot assume an object is
        /// returned.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is exchanged as a raw pointer-sized integer rather than an interface,
        /// so the marshaler does no reference counting on it. Whatever it points to is kept alive
        /// only by the code on each side.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute()] nint argValue);
        /// <summary>
        /// TCopyMode is passed as its underlying integral value. Replicate and
        /// Replicate_IPrimitiveImplementation further down take the same argument but return
        /// different interface types. Each has its own slot, and a caller needs the one whose
        /// return type it expects.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// CopyTo passes the target as an In interface pointer, so the callee works on the caller's
        /// own object, not on a marshaled copy of it.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.InAttribute][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushState takes a copy mode, while PushSelfOnly, PopState and ClearLastState take no
        /// arguments and return nothing. A native caller gets nothing back from them except the
        /// HRESULT that the interop layer adds.
        /// </summary>
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates come back through ref ints, which pass the caller's variables by
        /// address so the caller sees whatever the callee writes. C# requires each variable to hold
        /// a value, such as 0, before the call. If the implementation leaves one untouched, that
        /// starting value is what the caller reads back.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Get_BoundingRectangle returns a single TCoordRectWrapper value instead of four separate
        /// ref ints. It sits in its own slot beside the ref-int form, and native code must match
        /// that type's layout.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// InitAfterCreation is overloaded, but COM has no overloading, so each overload takes its
        /// own vtable slot in declaration order, with the parameterless one first. Type library
        /// export gives the second overload a decorated name such as InitAfterCreation_2.
        /// </summary>
        void InitAfterCreation();
        /// <summary>
        /// The data-model primitive is passed inward as an interface pointer, and a null argument
        /// arrives as a null pointer. Init further down takes the same argument type from a
        /// separate slot.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.InAttribute][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([System.Runtime.InteropServices.InAttribute][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses as a 16-byte structure passed by value in both directions. The In
        /// attribute on SetGuid only restates the default direction for a by-value argument.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([System.Runtime.InteropServices.InAttribute()] System.Guid argGuid);
        /// <summary>
        /// The three mask setters differ in width. SetBitField1 and SetBitField3 take a ushort (16
        /// bits, 0 to 65535), and SetBitField2 takes a byte (8 bits, 0 to 255). The matching
        /// getters further down, GetBitField1, GetState_BitField2 and GetState_BitField3, return
        /// the same widths. A mask built for the first field, such as 0x8001, needs a narrowing
        /// cast before SetBitField2 accepts it, and that cast drops the high byte and leaves 0x01.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The selection-memory members take a plain int index, and the signature states no range
        /// for it. The getter returns a one-byte bool, and the setter takes the index first and the
        /// flag second.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This is the first of many getter and setter pairs whose bools carry UnmanagedType.I1 on
        /// both the return value and the argument. A native implementation must return exactly one
        /// byte, and a stray value such as 2 is still read as true.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both dangling-end getters are declared before both setters, so the slots run get1, get2,
        /// set1, set2. Regrouping each getter with its setter would renumber these four slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The hollow-draw flags pair a one-byte getter with a setter whose argument is marked both
        /// In and I1. In only restates the default direction for a by-value bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// WasInBoard has a getter but no setter in this interface, so the value can be read
        /// through it but not written.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer-kind map travels as an interface pointer in both directions, and a null
        /// reference crosses as a null pointer. TryReplaceLayerByKind and TryReplaceLayerByKindMap
        /// further down take the same map type as an argument.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([System.Runtime.InteropServices.InAttribute][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// GetBitField1 lacks the GetState_ prefix that its two neighbours use, so the getter names
        /// do not line up one-to-one with SetBitField1, SetBitField2 and SetBitField3. Match them
        /// by number and by width.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed 32-bit int and can hold negative values such as -1.
        /// LocalUniqueID below is an unsigned uint ranging from 0 to 4294967295. The two are not
        /// interchangeable without a cast.
        /// </summary>
        int GetState_IndexForSave();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        /// <summary>
        /// vIndex and vTag are ushort values from 0 to 65535. An int must be cast before it goes
        /// into either setter, and an unchecked cast keeps only the low 16 bits, so 65536 becomes
        /// 0.
        /// </summary>
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([System.Runtime.InteropServices.InAttribute] int argValue);
        void SetState_vIndex([System.Runtime.InteropServices.InAttribute] ushort argValue);
        void SetState_vTag([System.Runtime.InteropServices.InAttribute] ushort argValue);
        void SetState_InDRCCheck([System.Runtime.InteropServices.InAttribute][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask members form their own block of mode and manual-expansion pairs for
        /// paste and solder masks. The non-Direct members below use different slots, and nothing in
        /// the signatures states how the two blocks relate.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute] TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute] int argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute] TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute] int argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// This block lists six getters and then six setters rather than interleaving them. The
        /// expansions and manual expansions are ints, and the modes are TMaskExpansionMode values
        /// passed as their underlying integers.
        /// </summary>
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// Seven Enabled getters come first and seven matching setters follow. The suffixes Direct,
        /// vNet, vPolygon, vComponent, vCoordinate and vDimension appear in the same order in both
        /// groups, so each getter and its setter are seven slots apart.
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
        /// DynamicDraw, and DrawAsPreview below it, use the Get_ and Set_ prefixes instead of
        /// GetProperty_, but marshal their flags the same one-byte way.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The unique ID is a BSTR: a length-prefixed native string converted to and from a managed
        /// string, with null crossing as a null BSTR. Ownership of a returned BSTR passes to the
        /// caller. A native caller must free it with SysFreeString, while for a managed caller the
        /// marshaler frees it after copying the text into a string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// The setter passes the string inward only. A native implementation receives a BSTR it
        /// does not own and must copy the text if it keeps it beyond the call.
        /// </summary>
        void SetProperty_UniqueID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is a double and crosses as an 8-byte IEEE value with no conversion
        /// on either side.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([System.Runtime.InteropServices.InAttribute()] double argValue);
        /// <summary>
        /// IsEmbeddedComponentCavity has a getter only and returns a one-byte flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// PadOwner is read and written as an IPrimitiveImplementation pointer. Passing null to the
        /// setter is allowed by the signature and crosses as a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId comes back by value here. GetState_ObjectIdUseOwner further down returns the
        /// same type from a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// GetIsModified has no setter in this interface. GetDRCErrorColor returns a uint whose 32
        /// bits pass through unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// The paste-mask flags alternate getter and setter, and the percentages are doubles. The
        /// Enabled and ManualEnabled setters omit the In attribute that the UsePercent setters
        /// carry, which makes no marshaling difference for a by-value bool.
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
        /// The OperState members start here. They use the same rules as the members above:
        /// interface pointers for related objects, and raw nint values where no interface type is
        /// given.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is a byte from 0 to 255, so an int must be cast down before it goes
        /// into the setter. An unchecked cast keeps the low eight bits, turning 0x1FF into 0xFF.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// The back-connected and forward-connected primitives are interface pointers in both
        /// directions. The setters take In references, so the callee receives the caller's object
        /// itself, and null crosses as a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, and FFPGAPin below, are raw nint values rather than interfaces. They
        /// carry no reference count and must stay pointer-sized on both sides.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// PreviewColor is a uint and PreviewOpacity is a float, a 4-byte single-precision value.
        /// C# requires an explicit cast before a double can be passed to
        /// SetOperState_PreviewOpacity.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Five group links (vPolygon, vComponent, vCoordinate, vDimension and vLibComponent) each
        /// pair a getter with an In setter of type IGroupImplementation. vNet has its own pair of
        /// the same type further down, after the VNext, VPrev and VTail members.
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
        /// SubPolyIndex is a signed int, and UnionIndex further down has the same shape.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion and touch timestamps, and the creation timestamp further down, are uint
        /// values ranging from 0 to 4294967295. Each has its own getter and setter.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container comes back as an IContainerImplementation pointer.
        /// ViolationCount further down returns an int from its own slot, and nothing in the
        /// signatures ties the two together.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union and its owner are separate interface pointers with separate setters, so
        /// by signature, setting one does not set the other.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three V-link getters come first, then GetProperty_3DData, then the three setters.
        /// Each link's getter and setter are therefore four slots apart, and the 3D data has no
        /// setter here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// Keepout restrictions travel as a TKeepoutRestrictionsSet value in both directions.
        /// Get_KeepoutEnabled offers a one-byte flag beside it, and InKeepoutRestriction further
        /// down takes the same set type as an argument.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.InAttribute()] TKeepoutRestrictionsSet argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set takes an int index followed by a one-byte bool, and the signature
        /// states no range for the index.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// The getter returns two separate one-byte bools: the method's own result and the out
        /// argument. The callee writes the out value, and C# treats the caller's variable as
        /// assigned after the call whatever the result. The caller receives both values, and the
        /// signature alone does not say how they relate.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// ExpressionResults_Clear takes no index and returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// The custom pad shape export and import take the same IParameterList marked In. The list
        /// object is shared rather than copied, so any entries an export adds go into the caller's
        /// own list.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload,
        /// but from its own slot under its own name.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify group passes its flags as one-byte bools. EndModify and CheckEndModify also
        /// take the event data as a raw nint, which the marshaler copies as a number without
        /// following or freeing whatever it may point to.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void EndModify([System.Runtime.InteropServices.InAttribute()] nint argEventData);
        void CancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// EndCancelModify and CheckEndOrCancelModify each take two flags: the finish flag first,
        /// then the pop flag. Both are bool, so a call with the arguments swapped still compiles,
        /// and argument order is the only guard.
        /// </summary>
        void EndCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([System.Runtime.InteropServices.InAttribute()] nint argEventData);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is offered both as a TCoordPointWrapper value and as separate x and y ints
        /// through Getstate_x, Getstate_y, Setstate_x and Setstate_y. The lowercase s in those
        /// names differs from the GetState_ members, and each form has its own slots.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([System.Runtime.InteropServices.InAttribute] TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The strict hit test takes the point as two ints, X then Y, and returns a one-byte bool.
        /// GetState_DragTest further down has the same shape with differently named arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// Each bounding-rectangle variant fills four ref ints in the order low X, low Y, high X,
        /// high Y. Passing one variable for two of them aliases the pair. For example, a variable v
        /// passed as both argLowX and argHighX ends up holding whichever value the callee wrote
        /// last.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The on-layer variant adds a leading layer argument and a one-byte bool result to the
        /// four ref ints. The result and the ref values arrive separately.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute receive the graphical interface as an object
        /// marshaled like IUnknown. Any COM object can be passed, and the callee has to query or
        /// cast it to the interface it needs; both return a TChangeScope value. PreProcess and
        /// PostProcess are declared around Execute but take no arguments, so nothing in the
        /// signatures carries state between them.
        /// </summary>
        TChangeScope Import_FromUser([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// The registration members come in pairs. Primary warehouse registration and its
        /// cancellation take no arguments, while spatial warehouse registration and its
        /// cancellation both take the board as an In primitive pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Each Fill member takes its coordinate collection as a ref interface, so the callee may
        /// replace the caller's pointer with a different collection or with null. A caller must
        /// read its variable again after the call rather than keep the old reference. A variable
        /// holding null is passed as a pointer to a null interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The InRect forms add a TCoordRectWrapper value, marked In, after the collection.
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
        /// ClosestHotSpot, ClosestAnchor_Coord, ClosestAnchor_Index and AnchorIndexToCoord return a
        /// one-byte bool and hand back coordinates or an index through ref ints. The bool and the
        /// ref values arrive separately, and the signature does not say what the refs hold when the
        /// result is false.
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
        /// The highlight and connectivity members take no arguments. The Hide and Show members come
        /// in pairs, one pair for net connects and one for net jumpers.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement each take an In parameter list
        /// and return a one-byte bool. Import_FromParameters further down takes the same list type
        /// but returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The move and rotate members take ints for coordinates and offsets, and doubles for
        /// rotation angles. MoveByXY and FastMoveByXY have identical signatures, and FreeRotate
        /// takes two ints and no angle.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share the same signature, an int axis followed by a
        /// TMirrorOperation. SetState_RotateAroundXY takes the pivot as two ints before the double
        /// angle.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// The identifier, descriptor, detail, handle and short-descriptor members take no
        /// arguments and return BSTRs, which the caller then owns.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        /// <summary>
        /// MaskIsDefinedOnLayer marks its by-value layer argument In, which matches the default.
        /// MaskExpansion and HasMaskExpansion further down take the same layer type without the
        /// attribute, and marshal it the same way.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.InAttribute] TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The plain Import_FromParameters and Export_ToParameters are followed by versioned pairs
        /// for 4, 6, 7 and then 3, each taking one In parameter list. In that group only the
        /// Version3 export returns a one-byte bool; the other exports return nothing.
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
        /// RequiredParamterSpace keeps its spelling and returns an int. It sits between the
        /// Version7 and Version3 members, so it occupies a slot in the middle of the versioned
        /// block.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes its one-byte flag without an In attribute and returns a
        /// primitive pointer. RevertPadTransformation takes nothing, so no handle in the signatures
        /// links a revert to a particular apply.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        /// <summary>
        /// IsRoom is a parameterless one-byte bool query.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// The UseOwner members return an object ID and a lock flag from their own slots, separate
        /// from GetInstance_ObjectID above.
        /// </summary>
        TObjectId GetState_ObjectIdUseOwner();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for the given mask layer, and HasMaskExpansion returns a
        /// one-byte bool for the same layer type. HasPasteMaskExpansion and HasSolderMaskExpansion
        /// below take no layer.
        /// </summary>
        int MaskExpansion(TV7_LayerWrapper argMaskLayer);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// GetTouchingTracksArcs takes a caller-supplied container as an In interface pointer. In
        /// applies to the pointer, not to the container's contents, so any items the callee adds
        /// stay in the caller's container. Its two trailing bools, last-state and then
        /// treat-vias-as-tracks, are both one-byte flags, and their order is the only thing that
        /// tells them apart.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// GetTouchedPadVia takes a container and a layer and returns nothing, so the container is
        /// the only argument through which data can come back.
        /// </summary>
        void GetTouchedPadVia([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return ints, except for three: the topology comes back as
        /// TNetTopology, the connect style as TPlaneConnectStyle, and the paste-mask flag as a
        /// one-byte bool. None of them has a setter.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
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
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two convert between an int expansion and a double percentage for a given layer, in
        /// opposite directions. The expansion is an int, so a round trip from percentage to
        /// expansion and back need not return the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selected has a property setter and also a separate SetSelectedBitField with the same
        /// one-byte argument, so two distinct slots accept the same kind of flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// From here, most flag members are a bare query such as PrimUsed paired with a
        /// Set-prefixed setter that takes a one-byte argB. DisplayOnHiddenLayers has no setter, and
        /// DRCError pairs with SetRealTimeDRCError rather than a setter of the same name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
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
        /// <summary>
        /// GetUserRouted breaks that pattern with a Get prefix, and is paired with SetUserRouted.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting is offered three ways, IsTenting, IsTenting_Top and IsTenting_Bottom, each with
        /// its own setter and slot. The signatures do not say whether setting one changes the
        /// others.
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
        /// <summary>
        /// The paste, test-point and assembly test-point flags each come as a Top pair and a Bottom
        /// pair, each with its own setter.
        /// </summary>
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
        /// <summary>
        /// IsGroup and IsSmartUnion are queries with no setter here, while IsKeepout between them
        /// has one.
        /// </summary>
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
        /// The In- flags for board, polygon, component, net, coordinate, dimension and polygon
        /// unshelving each have a query and a setter. They sit in their own slots, apart from group
        /// links such as SetOperState_vNet, so by signature, setting one does not update the other.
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
        /// <summary>
        /// IsElectricalPrim has no setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// IsSaveable takes the required file format version as a TAdvPCBFileFormatVersion, passed
        /// as its underlying integer, and answers with a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// GetHighLightColor returns a uint. The logical getters below return group pointers for
        /// the net, component and polygon, but a primitive pointer for the differential pair.
        /// </summary>
        uint GetHighLightColor();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin comes back through two separate int getters, X and Y, with no setter
        /// here.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle form a trio, and no handle value passes in
        /// or out of any of them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight arguments in a fixed order: a one-byte enable flag, a uint
        /// color, a float opacity, two ints, then three floats. Adjacent arguments share types,
        /// such as argZ and argHeight, or argSX, argSY and argSZ, so a transposed call still
        /// compiles, and argument order is the only check.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// GatherConnectedNets takes a container as an In interface pointer and returns nothing;
        /// the three Swap members after it take and return nothing.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo, and SameAs further down, have the same shape: a primitive pointer in and a
        /// one-byte bool out, from different slots. A null argument crosses as a null pointer to
        /// either.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// GetForbiddenLayers returns an IPCB_LayerSet pointer, and DefaultLayerForPlacement
        /// returns a TV7_LayerWrapper value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The layer-replacement members differ in shape. TryReplaceLayerByKind and
        /// TryReplaceLayerByKindMap take the map first and the board last and return a one-byte
        /// bool. TryReplaceLayerByLayer takes the board first, then an ILayersMap, and returns
        /// nothing. Moving a call from one to another means reordering its arguments, not just
        /// changing the name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        /// <summary>
        /// DMGeometricPrimitive returns a data-model geometric primitive pointer, a different
        /// interface type from the IPCBDM_Primitive that GetProperty_DMPrimitive returns.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// InKeepoutRestriction takes a whole TKeepoutRestrictionsSet, the same type that
        /// GetProperty_KeepoutRestrictions returns, and answers with a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        /// <summary>
        /// ApplyPadSpecificProperties takes its argument as a plain primitive pointer, so the type
        /// system does not restrict it to pads.
        /// </summary>
        void ApplyPadSpecificProperties([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        /// <summary>
        /// NewSharedUnion takes and returns nothing, and NeedsToProcessSharedUnion is a
        /// parameterless one-byte bool query.
        /// </summary>
        void NewSharedUnion();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive hands the callee an IProcPrimitive pointer and returns nothing.
        /// </summary>
        void ExpandPrimitive([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear take no arguments and are declared in that order. The
        /// signatures alone do not require callers to use them in sequence.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The scope expressions are two BSTR properties, each read and written through its own
        /// getter and setter. A null string crosses as a null BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The rule-system rule travels as an IPCBDM_Rule pointer in both directions, and null
        /// crosses as a null pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority is a ushort from 0 to 65535. Priority further down returns the same width
        /// from its own slot and has no setter.
        /// </summary>
        ushort GetProperty_TmpPriority();
        void SetProperty_TmpPriority([System.Runtime.InteropServices.InAttribute()] ushort argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// GetState_RestoringPushedState is a read-only one-byte flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        /// <summary>
        /// The rule properties list six getters (comment, defined-by-logical-document, is-advanced,
        /// layer kind, name and passed count), then six setters in the same order. The strings
        /// cross as BSTRs, the layer kind as its underlying integer, and PassedCount as an int.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Comment();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        TRuleLayerKind GetProperty_LayerKind();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        int GetProperty_PassedCount();
        void SetProperty_Comment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_DefinedByLogicalDocument([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_IsAdvanced([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetProperty_LayerKind([System.Runtime.InteropServices.InAttribute()] TRuleLayerKind argValue);
        void SetProperty_Name([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        void SetProperty_PassedCount([System.Runtime.InteropServices.InAttribute()] int argValue);
        /// <summary>
        /// GetState_Data and SetState_Data exchange a single BSTR in each direction.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Data();
        void SetState_Data([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// RuleEnabled has its own pair of slots, separate from the Enabled and DRCEnabled flags
        /// above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The custom rule set ID and the import/export name are separate BSTR properties, each
        /// with its own getter and setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Initialize takes another rule through the base rule interface, so any rule
        /// implementation can be passed, not only this kind.
        /// </summary>
        void Initialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        /// <summary>
        /// ScopeKindIsValid and ScopeKindFrameIsValid take the same TScopeKind value, and both
        /// answer with a one-byte bool from separate slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(TScopeKind argScopeKind);
        /// <summary>
        /// GetDisplayUnit returns a TUnit value, and Priority returns a ushort.
        /// </summary>
        TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange passes the TRuleSet by ref with no direction attribute, so it marshals in
        /// both directions and the callee's writes reach the caller's variable. EndChange marks its
        /// ref In, which asks the marshaler to copy the value only toward the callee. If TRuleSet
        /// is blittable, the callee works on the caller's memory in both cases.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange([System.Runtime.InteropServices.InAttribute()] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// Scope1Includes and Scope2Includes each test one primitive. SubscopeMatches and
        /// CheckBinaryScope take two, argP1 then argP2, and CheckUnaryScope takes one. All five
        /// answer with a one-byte bool, and since both arguments of the binary forms share a type,
        /// swapping them still compiles.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope1Includes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Scope2Includes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SubscopeMatches([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckBinaryScope([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckUnaryScope([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// CollisionExpansion is an int with no setter.
        /// </summary>
        int GetState_CollisionExpansion();
        /// <summary>
        /// The descriptor strings differ in their arguments. The data summary and the scope
        /// descriptor take nothing, DescriptorStringEx and the attributes form take two primitives,
        /// and the violation form takes one IViolationImplementation pointer. All of them return
        /// BSTRs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// GetGridEntryValue takes an int argi and two RT_PCB.IPCB_Primitive pointers. That
        /// interface type differs from the Datalib0_intf.IPrimitiveImplementation taken by
        /// GetGridEntry1Value through GetGridEntry4Value, so a caller holding one interface must
        /// obtain the other before switching between them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// This Execute variant adds a one-byte argForceDialog flag after the graphical interface.
        /// It returns TChangeScope like Import_FromUser_Execute, but from a separate slot.
        /// </summary>
        TChangeScope Import_FromUser_Execute_IRuleImplementation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argForceDialog);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// ActualCheck takes two primitives and returns a container pointer. A null result crosses
        /// as a null pointer, so a caller cannot assume a container comes back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSearchKeywords();
        /// <summary>
        /// The NetScope and RuleKind setters carry no In attribute, unlike most setters here;
        /// by-value marshaling is the same either way.
        /// </summary>
        TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(TNetScope argValue);
        TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(TRuleKind argValue);
        /// <summary>
        /// FillHighlightParameters takes the parameter list first and the two primitives after it,
        /// all as In interface pointers, and returns nothing. Any entries it adds land in the
        /// caller's own list.
        /// </summary>
        void FillHighlightParameters([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// PrimitiveIsAllowedByRule answers for a single primitive with a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The evaluators come as a reset and an update for each of the two scopes. Each update
        /// takes an int argPostIndex, and each reset takes nothing.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(int argPostIndex);
        void UpdateScope2Evaluator(int argPostIndex);
        /// <summary>
        /// The grid entries come in two shapes. Entries 0, 5, 6 and 7 take no arguments, while
        /// entries 1 to 4 take two primitives, argP1 then argP2. All eight return BSTRs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry1Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry2Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry3Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry4Value([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGridEntry7Value();
        /// <summary>
        /// The length limits are ints and the delays are doubles, with a one-byte UseDelayUnits
        /// flag beside them. The getters run MaxDelay, MaxLimit, MinDelay, MinLimit, UseDelayUnits,
        /// and the setters follow in the same order, so each getter is five slots before its
        /// setter.
        /// </summary>
        double GetState_MaxDelay();
        int GetState_MaxLimit();
        double GetState_MinDelay();
        int GetState_MinLimit();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_UseDelayUnits();
        /// <summary>
        /// SetState_MaxLimit and SetState_MinLimit expect a 4-byte int, while SetState_MaxDelay and
        /// SetState_MinDelay expect an 8-byte double. A caller holding one kind of value must
        /// convert it before passing it to the other kind of setter. The In attributes only restate
        /// the default direction for these by-value arguments.
        /// </summary>
        void SetState_MaxDelay([System.Runtime.InteropServices.InAttribute()] double argValue);
        void SetState_MaxLimit([System.Runtime.InteropServices.InAttribute()] int argValue);
        void SetState_MinDelay([System.Runtime.InteropServices.InAttribute()] double argValue);
        void SetState_MinLimit([System.Runtime.InteropServices.InAttribute()] int argValue);
        void SetState_UseDelayUnits([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    }
}
