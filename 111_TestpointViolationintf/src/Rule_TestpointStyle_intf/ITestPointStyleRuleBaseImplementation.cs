/*
 * Declares a COM-visible, IUnknown-based interface whose method slots, in source order, form the
 * binary contract between native callers and a managed implementation. It inherits four other
 * implementation interfaces, but COM interop builds this interface's vtable only from the members
 * declared in its own body, so each member native code reaches through this interface identity
 * must appear in this list. The members run from wrapper-pointer handoff and generic object state,
 * through rule scope, description and checking calls, to a closing block of testpoint settings and
 * pad-or-via checks. No member opts out of the HRESULT transformation, so an exception on the
 * managed side becomes a failure HRESULT on the native side, and a failure HRESULT becomes an
 * exception for a managed caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

//------------------------------------------------------------------------------
//----------------------- Interface: ITestPointStyleRuleBaseImplementation ---------------------
//------------------------------------------------------------------------------
namespace Rule_TestpointStyle_intf
{
    /// <summary>
    /// InterfaceIsIUnknown gives a vtable of the three IUnknown slots followed by this interface's
    /// own members in declaration order, with no IDispatch slots, so native callers bind by
    /// position rather than by name. Moving, inserting or deleting a member shifts the slot of
    /// every member after it. The Guid is the identity native code requests through QueryInterface;
    /// keeping the same Guid over a changed member list would route calls from code built against
    /// the old list to the wrong methods.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2a0fb51e-87c8-5030-89bc-e85fda3bd36c")]
    public interface ITestPointStyleRuleBaseImplementation :
                                                   Rule_Abstract_intf.IRuleImplementation
                                                  ,Datalib0_intf.IPrimitiveImplementation
                                                  ,ContainedObject_intf.IContainedObjectImplementation
                                                  ,BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The wrapper pointers cross as raw IntPtr values that the marshaler passes untouched: it
        /// does no reference counting and tracks no lifetime for them, so whichever side holds such
        /// a pointer must keep the object it names alive on its own. IntPtr.Zero crosses as a null
        /// pointer.
        /// </summary>
        IntPtr            GetOrCreateNativeWrapper();
        void              SetNativeWrapper                                    ( IntPtr argValue );
        /// <summary>
        /// For a value typed as System.Object, UnmanagedType.Interface behaves like
        /// UnmanagedType.IUnknown, so the managed wrapper crosses as a plain IUnknown pointer, and
        /// a native receiver has to QueryInterface for any more specific interface it needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object            GetOrCreateManagedWrapper();
        /// <summary>
        /// The [In] attribute governs only the reference itself: the callee receives the object but
        /// cannot hand a replacement back through this parameter, and the caller keeps its own
        /// reference after the call.
        /// </summary>
        void              SetManagedWrapper                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                object argValue );
        /// <summary>
        /// UnmanagedType.I1 fixes the bool at one byte. Without the attribute, COM interop marshals
        /// bool as a two-byte VARIANT_BOOL, and the managed and native sides would then disagree on
        /// the width of the argument. Every bool marked I1 further down follows the same rule,
        /// whether it is a parameter, an out parameter or a return value.
        /// </summary>
        void              DoDispose                                           ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argDestroyNativeWrapper );
        /// <summary>
        /// The result is typed as the contained-object interface rather than as this interface, so
        /// a caller who needs the rule or testpoint members must cast or query for them. Under the
        /// HRESULT transformation, the pointer travels back in a hidden trailing out parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node crosses as an untyped pointer, just like the wrapper pointers above; the
        /// marshaler neither dereferences nor copies what it points to.
        /// </summary>
        IntPtr            GetProperty_vQuadTreeNode();
        void              SetProperty_vQuadTreeNode                           ( [In] IntPtr argValue );
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation, declared further down, take the same
        /// TCopyMode but return different interface types. Because they have different names, each
        /// keeps its own named slot, with none of the suffix renaming that type-library export
        /// applies to overloads.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate         ( RT_PCB.TCopyMode argCopyMode );
        /// <summary>
        /// argP is an [In] interface pointer, so anything the callee writes has to go into that
        /// object through its own methods. A different object cannot come back through the
        /// parameter.
        /// </summary>
        void              CopyTo                                              ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                ContainedObject_intf.IContainedObjectImplementation argP,
                                                                                RT_PCB.TCopyMode argCopyMode );
        void              PushSelfOnly();
        /// <summary>
        /// PushState takes a TCopyMode, while PushSelfOnly, PopState and ClearLastState take
        /// nothing. No value in these signatures links a pop to an earlier push, so any pairing or
        /// nesting rule between them is enforced by the implementation, not by this contract.
        /// </summary>
        void              PushState                                           ( RT_PCB.TCopyMode argCopyMode );
        void              PopState();
        void              ClearLastState();
        /// <summary>
        /// The four corners come back through ref ints, which interop passes as pointers to 32-bit
        /// values copied in and out. C# requires each variable to be assigned before the call, and
        /// the callee sees those starting values. A call that yields (0, 0, 1000, 500) writes four
        /// separate ints, not one rectangle structure.
        /// </summary>
        void              GetState_BoundingRectangle                          ( ref int argLowX,
                                                                                ref int argLowY,
                                                                                ref int argHighX,
                                                                                ref int argHighY );
        /// <summary>
        /// The same kind of rectangle is returned here as a single TCoordRectWrapper. Under the
        /// HRESULT transformation, it travels in a hidden trailing out parameter rather than in the
        /// native return register.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle                        ();
        /// <summary>
        /// COM has no overloading. The parameterless InitAfterCreation and the one taking an
        /// IPCBDM_Primitive occupy consecutive slots, and type-library export gives the second one
        /// a numeric suffix. Native code tells them apart only by position.
        /// </summary>
        void              InitAfterCreation                                   ();
        void              InitAfterCreation                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void              SetInstance_OwnerBoard                              ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        /// <summary>
        /// System.Guid is blittable and crosses as a 16-byte structure by value, with no conversion
        /// on either side.
        /// </summary>
        System.Guid       GetGuid();
        void              SetGuid                                             ( [In] System.Guid argGuid );
        /// <summary>
        /// The three masks differ in width. SetBitField1 and SetBitField3 take UInt16 (0 to 65535),
        /// and SetBitField2 takes Byte (0 to 255), which matches the return types of GetBitField1,
        /// GetState_BitField2 and GetState_BitField3 below. A mask such as 0x0100 compiles for the
        /// first and third setters, but needs a cast for the second, and (Byte)0x0100 in an
        /// unchecked context is 0.
        /// </summary>
        void              SetBitField1                                        ( UInt16 argMask );
        void              SetBitField2                                        ( Byte argMask );
        void              SetBitField3                                        ( UInt16 argMask );
        /// <summary>
        /// argMemoryIndex is a plain 32-bit int. The interface sets no range on it, so which index
        /// values are accepted, and what happens outside that range, is left to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_InSelectionMemory                       ( int argMemoryIndex );
        void              SetProperty_InSelectionMemory                       ( int argMemoryIndex,
                                                                                [MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_IsPreRoute();
        void              SetProperty_IsPreRoute                              ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_DanglingEnd2();
        void              SetProperty_DanglingEnd1                            ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_DanglingEnd2                            ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_ForceHollowDashedDraw();
        void              SetProperty_ForceHollowDashedDraw                   ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_ForceHollowHatchedDraw();
        void              SetProperty_ForceHollowHatchedDraw                  ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_InBackground();
        void              SetProperty_InBackground                            ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        /// <summary>
        /// The layer-kind map crosses as an interface pointer in both directions. The setter's [In]
        /// means the callee keeps a reference to the caller's map object rather than a copy of its
        /// contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void              SetState_LayerKindMap                               ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IMechanicalLayerKindMap argValue );
        /// <summary>
        /// The getters below return the bit fields in the same widths their setters take: UInt16,
        /// Byte and UInt16. A value read from one and written back to the matching setter needs no
        /// cast.
        /// </summary>
        UInt16            GetBitField1();
        Byte              GetState_BitField2();
        UInt16            GetState_BitField3();
        int               GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_InDRCCheck();
        UInt32            GetState_LocalUniqueID();
        /// <summary>
        /// vIndex and vTag are unsigned 16-bit values with a largest value of 65535. Code that
        /// computes a new index as an int must cast it, and in an unchecked context (UInt16)65536
        /// becomes 0.
        /// </summary>
        UInt16            GetState_vIndex();
        UInt16            GetState_vTag();
        void              SetState_IndexForSave                               ( [In] int argValue );
        void              SetState_vIndex                                     ( [In] UInt16 argValue );
        void              SetState_vTag                                       ( [In] UInt16 argValue );
        void              SetState_InDRCCheck                                 ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        /// <summary>
        /// Paste-mask and solder-mask settings each appear twice: once in this block with the
        /// Direct suffix, and once further down without it. Each is a separate slot. The contract
        /// does not say how the two families relate, so a change to one family's behaviour has to
        /// be checked against the implementation of the other.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void              SetState_PasteMaskExpansionModeDirect               ( [In] RT_PCB.TMaskExpansionMode argValue );
        int               GetState_PasteMaskManualExpansionDirect();
        void              SetState_PasteMaskManualExpansionDirect             ( [In] int argValue );
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void              SetState_SolderMaskExpansionModeDirect              ( [In] RT_PCB.TMaskExpansionMode argValue );
        int               GetState_SolderMaskManualExpansionDirect();
        void              SetState_SolderMaskManualExpansionDirect            ( [In] int argValue );
        /// <summary>
        /// The data-model primitive is returned as an interface pointer. InitAfterCreation, Init
        /// and ApplyPadSpecificProperties-related members take the same kind of object on the way
        /// in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        int               GetState_PasteMaskExpansion();
        int               GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int               GetState_SolderMaskExpansion();
        int               GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters omit [In], which the Direct setters above carry. For by-value int and enum
        /// parameters this changes nothing, because value parameters are always copied in only.
        /// </summary>
        void              SetState_PasteMaskExpansion                         ( int argValue );
        void              SetState_PasteMaskManualExpansion                   ( int argValue );
        void              SetState_PasteMaskExpansionMode                     ( RT_PCB.TMaskExpansionMode argValue );
        void              SetState_SolderMaskExpansion                        ( int argValue );
        void              SetState_SolderMaskManualExpansion                  ( int argValue );
        void              SetState_SolderMaskExpansionMode                    ( RT_PCB.TMaskExpansionMode argValue );
        /// <summary>
        /// Seven Enabled getters in this block pair with seven setters below, one for each suffix.
        /// Adding another variant means adding both slots, on both sides of the interop boundary,
        /// in the same positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Enabled_vDimension();
        void              SetProperty_Enabled                                 ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_Enabled_Direct                          ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_Enabled_vNet                            ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_Enabled_vPolygon                        ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_Enabled_vComponent                      ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_Enabled_vCoordinate                     ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_Enabled_vDimension                      ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              Get_DynamicDraw();
        void              Set_DynamicDraw                                     ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        /// <summary>
        /// Strings cross as BSTRs. For a returned string, the marshaler builds a managed string
        /// from the BSTR and then frees the BSTR, so the native side must allocate it with the
        /// system BSTR allocator and give up ownership of it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetProperty_UniqueID();
        /// <summary>
        /// For an [In] string parameter, the marshaler allocates a temporary BSTR, passes it, and
        /// frees it after the call returns. A callee that keeps the text must therefore copy it,
        /// not hold on to the pointer.
        /// </summary>
        void              SetProperty_UniqueID                                ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              Get_DrawAsPreview();
        void              Set_DrawAsPreview                                   ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        /// <summary>
        /// The delay crosses as a 64-bit double by value in both directions, so fractional values
        /// survive the call unchanged.
        /// </summary>
        double            GetState_PropagationDelay();
        void              SetState_PropagationDelay                           ( [In] double argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void              SetState_PadOwner                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        /// <summary>
        /// GetInstance_ObjectID and GetState_ObjectIdUseOwner, further down, both return a
        /// TObjectId by value from separate slots.
        /// </summary>
        RT_PCB.TObjectId  GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetQueuedForRedraw();
        void              SetQueuedForRedraw                                  ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        /// <summary>
        /// The layer crosses as a TV7_LayerWrapper by value. Its marshaled layout depends on how
        /// that type is declared, and must match on both sides for this slot and for every
        /// layer-taking member below.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void              SetInstance_Layer                                   ( RT_PCB.TV7_LayerWrapper argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetIsModified();
        /// <summary>
        /// The DRC error colour is an unsigned 32-bit value, as are the preview colour and the
        /// highlight colour further down.
        /// </summary>
        UInt32            GetDRCErrorColor();
        RT_PCB.TDRCState  GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_PasteMaskEnabled();
        void              SetState_PasteMaskEnabled                           ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_PasteMaskManualEnabled();
        void              SetState_PasteMaskManualEnabled                     ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_PasteMaskUsePercent();
        void              SetState_PasteMaskUsePercent                        ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        double            GetState_PasteMaskPercent();
        void              SetState_PasteMaskPercent                           ( [In] double argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_PasteMaskManualUsePercent();
        void              SetState_PasteMaskManualUsePercent                  ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        double            GetState_PasteMaskManualPercent();
        void              SetState_PasteMaskManualPercent                     ( [In] double argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetOperState_IsModifying();
        void              SetOperState_IsModifying                            ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        /// <summary>
        /// The selection-memory flags cross as a single unsigned byte, so only eight bits of state
        /// fit through this getter and setter pair.
        /// </summary>
        Byte              GetOperState_SelectionMemoryFlags();
        void              SetOperState_SelectionMemoryFlags                   ( Byte argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void              SetOperState_BackConnectedPrim                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void              SetOperState_ForwardConnectedPrim                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        /// <summary>
        /// The connective node and the FPGA pin slot below cross as raw pointers, just like the
        /// wrapper pointers, with no marshaling or lifetime tracking by interop.
        /// </summary>
        IntPtr            GetOperState_ConnectiveNode();
        void              SetOperState_ConnectiveNode                         ( IntPtr argValue );
        UInt32            GetOperState_PreviewColor();
        void              SetOperState_PreviewColor                           ( UInt32 argValue );
        float             GetOperState_PreviewOpacity();
        void              SetOperState_PreviewOpacity                         ( float argValue );
        /// <summary>
        /// The polygon, component, coordinate, dimension and library-component slots all use
        /// IGroupImplementation, and each has its own getter and setter. Passing null to a setter
        /// sends a null interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void              SetOperState_vPolygon                               ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IGroupImplementation argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void              SetOperState_vComponent                             ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IGroupImplementation argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void              SetOperState_vCoordinate                            ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IGroupImplementation argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void              SetOperState_vDimension                             ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IGroupImplementation argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void              SetOperState_vLibComponent                          ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IGroupImplementation argValue );
        IntPtr            GetOperState_FFPGAPin();
        void              SetOperState_FFPGAPin                               ( IntPtr argValue );
        int               GetOperState_SubPolyIndex();
        void              SetOperState_SubPolyIndex                           ( int argValue );
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values. Arithmetic on
        /// them in an unchecked context wraps, so 4294967295 + 1 yields 0.
        /// </summary>
        UInt32            GetOperState_DeletionTimestamp();
        void              SetOperState_DeletionTimestamp                      ( UInt32 argValue );
        UInt32            GetOperState_TouchTimestamp();
        void              SetOperState_TouchTimestamp                         ( UInt32 argValue );
        /// <summary>
        /// The violations container crosses as an interface pointer. The setter hands the callee a
        /// reference to the caller's container object, not a copy of its items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void              SetOperState_Violations                             ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                AbstractContainer_intf.IContainerImplementation argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void              SetOperState_vSharedUnion                           ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_SharedUnion argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void              SetOperState_SharedUnionOwner                       ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        /// <summary>
        /// GetProperty_3DData sits between the VNext, VPrev and VTail getters and their setters.
        /// Its slot is fixed by that position, so it cannot be moved beside other members without
        /// shifting the slots of the three setters that follow it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void              SetProperty_VNext                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        void              SetProperty_VPrev                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        void              SetProperty_VTail                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void              SetOperState_vNet                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IGroupImplementation argValue );
        /// <summary>
        /// UnionIndex is a signed 32-bit int, so negative values pass through unchanged; the
        /// interface gives them no special meaning.
        /// </summary>
        int               GetOperState_UnionIndex();
        void              SetOperState_UnionIndex                             ( int argValue );
        UInt32            GetOperState_CreationTimestamp();
        void              SetOperState_CreationTimestamp                      ( UInt32 argValue );
        /// <summary>
        /// The keepout restrictions cross as a TKeepoutRestrictionsSet by value.
        /// InKeepoutRestriction, further down, takes the same type as its argument.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void              SetProperty_KeepoutRestrictions                     ( [In] RT_PCB.TKeepoutRestrictionsSet argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              Get_KeepoutEnabled();
        /// <summary>
        /// Results are addressed by a 32-bit int index with a one-byte bool value. The interface
        /// sets no bounds on the index.
        /// </summary>
        void              ExpressionResults_Set                               ( int argExpressionIndex,
                                                                                [MarshalAs(UnmanagedType.I1)]
                                                                                bool argExpressionResult );
        /// <summary>
        /// ExpressionResults_Get has two boolean outputs: the one-byte return value and
        /// argExpressionResult, which is an out bool also marshaled as one byte. Because that
        /// parameter is out, the caller's prior value is not sent, and only what the callee writes
        /// comes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              ExpressionResults_Get                               ( int argExpressionIndex,
                                                                                [MarshalAs(UnmanagedType.I1)]
                                                                                out bool argExpressionResult );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              ExpressionResults_Clear();
        void              SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// [In] covers only the list reference. The callee can still change the list's contents
        /// through the list's own methods, which is why the same parameter form appears on both the
        /// Import and the Export members.
        /// </summary>
        void              Export_ToParameters_CustomPadShape                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Import_FromParameters_CustomPadShape                ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        /// <summary>
        /// Init and the second InitAfterCreation overload take the same IPCBDM_Primitive type but
        /// occupy separate slots. Calling one does not reach the other's implementation through
        /// this contract.
        /// </summary>
        void              Init                                                ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive );
        /// <summary>
        /// BeginModify, CancelModify and EndCancelModify each take one-byte flags, and the
        /// Check-prefixed members below mirror their parameter lists. A call such as
        /// EndCancelModify(true, false) sends two separate bytes, in order, for argDoFinishModify
        /// and argDoPopState.
        /// </summary>
        void              BeginModify                                         ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argDoPushState );
        /// <summary>
        /// argEventData is an untyped pointer. The marshaler neither checks nor copies what it
        /// points to, so whatever it names must stay valid for the whole call, and IntPtr.Zero
        /// passes a null pointer. CheckEndModify below takes its pointer the same way.
        /// </summary>
        void              EndModify                                           ( [In] IntPtr argEventData );
        void              CancelModify                                        ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argDoPopState );
        void              EndCancelModify                                     ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argDoFinishModify,
                                                                                [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argDoPopState );
        void              CheckBeginModify                                    ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argDoPushState );
        void              CheckCancelModify                                   ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argDoPopState );
        /// <summary>
        /// The two flags share a type. Swapping argIsFinishModify and argDoPopState at a call site
        /// still compiles, so the argument order has to be checked by eye.
        /// </summary>
        void              CheckEndOrCancelModify                              ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argIsFinishModify,
                                                                                [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argDoPopState );
        void              CheckEndModify                                      ( [In] IntPtr argEventData );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation ( RT_PCB.TCopyMode argCopyMode );
        /// <summary>
        /// The viewable object ID is returned by value. GetState_ObjectIDString, further down,
        /// returns a text form from a separate slot.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void              SetState_Default();
        /// <summary>
        /// The location is exposed twice: as one TCoordPointWrapper, and as separate int x and y
        /// slots. Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lower-case s, unlike
        /// their neighbours. Native code binds by slot, so the spelling does not matter there, but
        /// C# callers must match it exactly because C# is case-sensitive.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int               Getstate_x();
        int               Getstate_y();
        void              SetState_Location                                   ( [In] RT_PCB.TCoordPointWrapper argLocation );
        void              Setstate_x                                          ( int argx );
        void              Setstate_y                                          ( int argy );
        /// <summary>
        /// The hit point crosses as two by-value ints, and the answer as a one-byte bool.
        /// GetState_DragTest, further down, has the same shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_StrictHitTest                              ( int argHitX,
                                                                                int argHitY );
        /// <summary>
        /// The violation count is a signed int returned in the hidden out parameter.
        /// </summary>
        int               ViolationCount();
        /// <summary>
        /// Four more rectangle getters follow, each with the same four ref ints. Passing the same
        /// four variables to two of them in a row overwrites the first result unless it is copied
        /// out in between.
        /// </summary>
        void              GetState_BoundingRectangle_ForJumping               ( ref int argLowX,
                                                                                ref int argLowY,
                                                                                ref int argHighX,
                                                                                ref int argHighY );
        void              GetState_BoundingRectangleForSelection              ( ref int argLowX,
                                                                                ref int argLowY,
                                                                                ref int argHighX,
                                                                                ref int argHighY );
        void              GetState_BoundingRectangleChildren                  ( ref int argLowX,
                                                                                ref int argLowY,
                                                                                ref int argHighX,
                                                                                ref int argHighY );
        void              GetState_BoundingRectangleForPainting               ( ref int argLowX,
                                                                                ref int argLowY,
                                                                                ref int argHighX,
                                                                                ref int argHighY );
        void              GetState_BoundingRectangleWithSolderMask            ( ref int argLowX,
                                                                                ref int argLowY,
                                                                                ref int argHighX,
                                                                                ref int argHighY );
        /// <summary>
        /// Unlike the void rectangle getters, this variant also returns a one-byte bool, and it
        /// takes the layer by value ahead of the four ref ints. The ref values travel back
        /// regardless of which bool is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_BoundingRectangle_OnLayer                  ( RT_PCB.TV7_LayerWrapper argL,
                                                                                ref int argLowX,
                                                                                ref int argLowY,
                                                                                ref int argHighX,
                                                                                ref int argHighY );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface arrives as a bare object marshaled as IUnknown. Import_FromUser
        /// and the PreProcess, Execute and PostProcess members are separate slots with no shared
        /// value in their signatures, so any required order among them is kept by the
        /// implementation, not by this contract.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser                                   ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                object argGraphicalInterface );
        void              Import_FromUser_PreProcess                          ();
        RT_PCB.TChangeScope Import_FromUser_Execute                           ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                object argGraphicalInterface );
        void              Import_FromUser_PostProcess                         ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree, SetState_LayersUsed and the registration callbacks below take
        /// no result back, apart from the one-byte bool from SetState_XSizeYSize. A failure in any
        /// of them surfaces only through the HRESULT.
        /// </summary>
        void              RepositionInSpatialTree                             ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              SetState_XSizeYSize                                 ();
        void              SetState_LayersUsed                                 ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsRedundent();
        /// <summary>
        /// Registration and cancellation are separate slots. The spatial pair takes the board as an
        /// [In] IPrimitiveImplementation, while the primary pair takes nothing.
        /// </summary>
        void              On_RegisterWithPrimaryWarehouse                     ();
        void              On_CancelPrimaryWarehouseRegistration               ();
        void              On_RegisterWithSpatialWarehouse                     ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argBoard );
        void              On_CancelSpatialWarehouseRegistration               ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argBoard );
        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer, so the callee may
        /// replace the object. After the call, the caller's variable can refer to a different
        /// instance than the one it passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              FillCoordinateCollection                            ( [MarshalAs(UnmanagedType.Interface)]
                                                                                ref Coordinates_intf.ICoordinatesImplementation argCoordinates );
        /// <summary>
        /// The InRect variants add a TCoordRectWrapper marked [In], which is copied to the callee
        /// and not back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              FillCoordinateCollectionInRect                      ( [MarshalAs(UnmanagedType.Interface)]
                                                                                ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                                                                                [In] RT_PCB.TCoordRectWrapper argRect );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              FillAnchorCoordinateCollection                      ( [MarshalAs(UnmanagedType.Interface)]
                                                                                ref Coordinates_intf.ICoordinatesImplementation argCoordinates );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              FillAnchorCoordinateCollectionInRect                ( [MarshalAs(UnmanagedType.Interface)]
                                                                                ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                                                                                [In] RT_PCB.TCoordRectWrapper argRect );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              FillCoordinateCollectionForHotspot                  ( [MarshalAs(UnmanagedType.Interface)]
                                                                                ref Coordinates_intf.ICoordinatesImplementation argCoordinates );
        /// <summary>
        /// The query point goes in as two by-value ints, and the result comes back through two ref
        /// ints plus a one-byte bool. The ref variables must be assigned before the call, as C#
        /// requires.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              ClosestHotSpot                                      ( int argLocX,
                                                                                int argLocY,
                                                                                ref int argHotSpotX,
                                                                                ref int argHotSpotY );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              ClosestAnchor_Coord                                 ( int argLocX,
                                                                                int argLocY,
                                                                                ref int argAnchorX,
                                                                                ref int argAnchorY );
        /// <summary>
        /// ClosestAnchor_Index returns an int index through a ref parameter, and AnchorIndexToCoord
        /// takes an index by value and returns coordinates through refs, so an index from the first
        /// can be passed straight to the second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              ClosestAnchor_Index                                 ( int argLocX,
                                                                                int argLocY,
                                                                                ref int argAnchorIndex );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              AnchorIndexToCoord                                  ( int argAnchorIndex,
                                                                                ref int argAnchorX,
                                                                                ref int argAnchorY );
        /// <summary>
        /// These parameterless members cross with no arguments besides the interface pointer, and
        /// return only the HRESULT.
        /// </summary>
        void              HighLight();
        void              ConnectivelyInValidate();
        void              HideNetConnects();
        void              ShowNetConnects();
        void              HideNetJumpers();
        void              ShowNetJumpers();
        /// <summary>
        /// The parameter list arrives as an [In] interface pointer, and each call reports back with
        /// one byte. PrepareForParametricPlacement has the same signature in the next slot, so the
        /// two can be confused at a call site without any compiler error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              SetState_FromParameters                             ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PrepareForParametricPlacement                       ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        /// <summary>
        /// Coordinates for the move and rotate calls are 32-bit ints passed by value.
        /// SetState_RotateBy and SetState_RotateAroundXY take their angle as a double.
        /// </summary>
        void              FreeRotate                                          ( int argx,
                                                                                int argy );
        void              MoveByXY                                            ( int argx,
                                                                                int argy );
        void              FastMoveByXY                                        ( int argx,
                                                                                int argy );
        void              MoveToXY                                            ( int argx,
                                                                                int argy );
        void              SetState_RotateBy                                   ( double argRotationAngle );
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror have identical signatures, an int axis and
        /// a TMirrorOperation, in adjacent slots. Only the slot position distinguishes them for
        /// native code.
        /// </summary>
        void              SetState_SwapToOtherSide                            ( int argAxis,
                                                                                RT_PCB.TMirrorOperation argMirrorOperation );
        void              SetState_Mirror                                     ( int argAxis,
                                                                                RT_PCB.TMirrorOperation argMirrorOperation );
        void              SetState_SwapLayerPairs                             ();
        void              SetState_RotateAroundXY                             ( int argx,
                                                                                int argy,
                                                                                double argRotationAngle );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_DragTest                                   ( int argPntX,
                                                                                int argPntY );
        /// <summary>
        /// Each descriptor string is returned as a BSTR that the marshaler frees after converting
        /// it, so the native side must allocate a fresh BSTR for each call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_Handle();
        /// <summary>
        /// The layer crosses by value, and the answer as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              MaskIsDefinedOnLayer                                ( [In] RT_PCB.TV7_LayerWrapper argLayer );
        void              ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned Import and Export pairs for 4, 6 and 7 follow in that order.
        /// Import_FromParameters_Version3 comes after RequiredParamterSpace, out of numeric
        /// sequence, and its slot is fixed by that position.
        /// </summary>
        void              Import_FromParameters                               ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Export_ToParameters                                 ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Import_FromParameters_Version4                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Export_ToParameters_Version4                        ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Import_FromParameters_Version6                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Export_ToParameters_Version6                        ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Import_FromParameters_Version7                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        void              Export_ToParameters_Version7                        ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        int               RequiredParamterSpace();
        void              Import_FromParameters_Version3                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        /// <summary>
        /// Export_ToParameters_Version3 returns a one-byte bool, while every other
        /// Export_ToParameters member here returns void, so it is the only export that gives its
        /// caller a result to test.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              Export_ToParameters_Version3                        ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters );
        /// <summary>
        /// ApplyPadTransformation takes a one-byte flag and returns an interface pointer.
        /// RevertPadTransformation takes nothing and returns nothing, so nothing links a revert
        /// call to a particular apply result in this contract.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation         ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argAplyExtendData );
        void              RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsRoom();
        RT_PCB.TObjectId  GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a signed int for a layer passed by value, and HasMaskExpansion
        /// answers a one-byte bool for the same kind of argument.
        /// </summary>
        int               MaskExpansion                                       ( RT_PCB.TV7_LayerWrapper argMaskLayer );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              HasMaskExpansion                                    ( RT_PCB.TV7_LayerWrapper argMaskLayer );
        void              NormalizeComponentRotation                          ();
        void              RemoveFromGraphicalView                             ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              HasPasteMaskExpansion                               ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              HasSolderMaskExpansion                              ();
        /// <summary>
        /// The container is an [In] interface pointer the callee can add to through its own
        /// methods. The two trailing flags are separate bytes of the same type, so their order at a
        /// call site is not checked by the compiler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetTouchingTracksArcs                               ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                AbstractContainer_intf.IContainerImplementation argTouchingPrims,
                                                                                [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argIsLastState,
                                                                                [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argTreatViasAsTracks );
        /// <summary>
        /// GetTouchedPadVia returns void, so anything it produces can only reach the caller through
        /// the container it is handed.
        /// </summary>
        void              GetTouchedPadVia                                    ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
                                                                                RT_PCB.TV7_LayerWrapper argLayer );
        void              SetState_Board                                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argBoard );
        /// <summary>
        /// The Calculated getters have no setters in this interface, so these values can only be
        /// read through it.
        /// </summary>
        int               GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        int               GetState_Calculated_RoutingViaWidth();
        int               GetState_Calculated_ReliefConductorWidth();
        int               GetState_Calculated_ReliefEntries();
        int               GetState_Calculated_ReliefAirGap();
        int               GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_Calculated_PasteMaskEnabled();
        int               GetState_Calculated_SolderMaskExpansion();
        int               GetState_Calculated_PowerPlaneClearance();
        int               GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// One member maps a double percentage to an int expansion, and the other maps an int
        /// expansion to a double percentage. Because the middle value is an int, a round trip can
        /// drop any fraction that the integer conversion discards.
        /// </summary>
        int               GetState_MaskExpansionFromPercentageOnLayer         ( RT_PCB.TV7_LayerWrapper argLayer,
                                                                                double argMaskPercentage );
        double            GetState_MaskPercentageFromExpansionOnLayer         ( RT_PCB.TV7_LayerWrapper argLayer,
                                                                                int argMaskExpansion );
        /// <summary>
        /// GetProperty_Selected pairs with two setters, SetProperty_Selected and
        /// SetSelectedBitField, in separate slots that take the same one-byte argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_Selected();
        void              SetProperty_Selected                                ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        void              SetSelectedBitField                                 ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              DisplayOnHiddenLayers();
        /// <summary>
        /// From here, a run of flag members passes a single one-byte bool named argB. A getter with
        /// no matching setter, such as IsGroup, IsSmartUnion or IsElectricalPrim, is read-only
        /// through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PrimUsed();
        void              SetPrimUsed                                         ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        /// <summary>
        /// DRCError is read through this slot, but its setter is named SetRealTimeDRCError, so the
        /// pair cannot be found by matching names alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              DRCError();
        void              SetRealTimeDRCError                                 ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              MiscFlag1();
        void              SetMiscFlag1                                        ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              MiscFlag2();
        void              SetMiscFlag2                                        ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              MiscFlag3();
        void              SetMiscFlag3                                        ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              EnableDraw();
        void              SetEnableDraw                                       ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              Moveable();
        void              SetMoveable                                         ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetUserRouted();
        void              SetUserRouted                                       ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              TearDrop();
        void              SetTearDrop                                         ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        /// <summary>
        /// Tenting, paste and testpoint flags each have a general form or Top and Bottom forms, and
        /// every getter has a matching setter. SwapTenting, SwapFabricationTestPoint and
        /// SwapAssemblyTestPoint, further down, take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsTenting();
        void              SetIsTenting                                        ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsTenting_Top();
        void              SetIsTenting_Top                                    ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsTenting_Bottom();
        void              SetIsTenting_Bottom                                 ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsPasteEnabled_Top();
        void              SetIsPasteEnabled_Top                               ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsPasteEnabled_Bottom();
        void              SetIsPasteEnabled_Bottom                            ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsTestPoint_Top();
        void              SetIsTestPoint_Top                                  ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsTestPoint_Bottom();
        void              SetIsTestPoint_Bottom                               ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsAssyTestPoint_Top();
        void              SetIsAssyTestPoint_Top                              ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsAssyTestPoint_Bottom();
        void              SetIsAssyTestPoint_Bottom                           ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsKeepout();
        void              SetIsKeepout                                        ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              AllowGlobalEdit();
        void              SetAllowGlobalEdit                                  ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PolygonOutline();
        void              SetPolygonOutline                                   ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              TempLocked();
        void              SetTempLocked                                       ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InBoard();
        void              SetInBoard                                          ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InPolygon();
        void              SetInPolygon                                        ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InComponent();
        void              SetInComponent                                      ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InNet();
        void              SetInNet                                            ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InCoordinate();
        void              SetInCoordinate                                     ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InDimension();
        void              SetInDimension                                      ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InPolygonUnshelving();
        void              SetInPolygonUnshelving                              ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argB );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsElectricalPrim();
        /// <summary>
        /// The required file-format version is passed by value, and the answer comes back as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsSaveable                                          ( RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion );
        UInt32            GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, while the
        /// differential pair comes back as a primitive interface. A caller must use the matching
        /// type for each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is read as two separate ints, not as a coordinate wrapper.
        /// </summary>
        int               GetBoardOriginX();
        int               GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              HandleNeeded();
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle are separate slots. The handle itself never
        /// crosses this interface, and only GetState_Handle returns a string.
        /// </summary>
        void              CreateHandle();
        void              DestroyHandle();
        void              ResetUniqueIds();
        void              ResetGuids();
        /// <summary>
        /// All eight arguments are by value: a one-byte bool, a UInt32 colour, a float opacity, two
        /// ints, and three floats. argSX, argSY and argSZ share a type, so swapping two of them at
        /// a call site compiles silently, as do argZ and argHeight.
        /// </summary>
        void              SetState_Preview                                    ( [MarshalAs(UnmanagedType.I1)]
                                                                                bool argEnable,
                                                                                UInt32 argColor,
                                                                                float argOpacity,
                                                                                int argZ,
                                                                                int argHeight,
                                                                                float argSX,
                                                                                float argSY,
                                                                                float argSZ );
        /// <summary>
        /// The net list container is an [In] interface pointer, so results can reach the caller
        /// only through changes made to that container.
        /// </summary>
        void              GatherConnectedNets                                 ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                AbstractContainer_intf.IContainerImplementation argNetList );
        void              SwapAssemblyTestPoint                               ();
        void              SwapFabricationTestPoint                            ();
        void              SwapTenting                                         ();
        /// <summary>
        /// IsEqualTo and SameAs, further down, both take one IPrimitiveImplementation and return
        /// one byte, but they occupy different slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsEqualTo                                           ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrimitive );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The three layer-replacement members order their arguments differently. The ByKind form
        /// takes (map, kind, board), the ByKindMap form takes (map, board), and the ByLayer form
        /// puts the board first and returns void rather than a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              TryReplaceLayerByKind                               ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IMechanicalLayerKindMap argLayerMap,
                                                                                RT_PCB.TMechanicalLayerKind argKind,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argBoard );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              TryReplaceLayerByKindMap                            ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IMechanicalLayerKindMap argLayerMap,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argBoard );
        void              TryReplaceLayerByLayer                              ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argBoard,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.ILayersMap argLayerMap );
        /// <summary>
        /// The layer is passed by value, and nothing comes back but the HRESULT.
        /// </summary>
        void              SwitchOnManualExpansionMode                         ( RT_PCB.TV7_LayerWrapper argLayer );
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              InKeepoutRestriction                                ( RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet );
        void              ApplyPadSpecificProperties                          ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPad );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsSplitPlaneRegion();
        void              SetKeepoutIfPrimOnKeepOutLayer                      ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            HelpObjectIDStrings                                 ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              IsData3DDefined                                     ();
        void              NewSharedUnion                                      ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              NeedsToProcessSharedUnion                           ();
        /// <summary>
        /// The processing object arrives as an [In] IProcPrimitive pointer that the callee can call
        /// back through. No result is returned.
        /// </summary>
        void              ExpandPrimitive                                     ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IProcPrimitive argProc );
        void              HandleBeforeClear                                   ();
        void              HandleClear                                         ();
        /// <summary>
        /// Each scope expression is a BSTR, and its setter receives a temporary copy that the
        /// marshaler frees after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetProperty_Scope2Expression();
        void              SetProperty_Scope1Expression                        ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        void              SetProperty_Scope2Expression                        ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void              SetProperty_RSRule                                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue );
        /// <summary>
        /// TmpPriority and Priority, further down, are unsigned 16-bit, ranging from 0 to 65535.
        /// </summary>
        UInt16            GetProperty_TmpPriority();
        void              SetProperty_TmpPriority                             ( [In] UInt16 argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_DRCEnabled();
        void              SetProperty_DRCEnabled                              ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_RestoringPushedState();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetProperty_Comment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_DefinedByLogicalDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_IsAdvanced();
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetProperty_Name();
        int               GetProperty_PassedCount();
        void              SetProperty_Comment                                 ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        void              SetProperty_DefinedByLogicalDocument                ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_IsAdvanced                              ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetProperty_LayerKind                               ( [In] RT_PCB.TRuleLayerKind argValue );
        void              SetProperty_Name                                    ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        void              SetProperty_PassedCount                             ( [In] int argValue );
        /// <summary>
        /// The data text crosses as a BSTR in both directions, following the same ownership rules
        /// as the other strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_Data();
        void              SetState_Data                                       ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetProperty_RuleEnabled();
        void              SetProperty_RuleEnabled                             ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetProperty_CustomRuleSetId();
        void              SetProperty_CustomRuleSetId                         ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetProperty_CustomRuleSetName_ImportExport();
        void              SetProperty_CustomRuleSetName_ImportExport          ( [In, MarshalAs(UnmanagedType.BStr)]
                                                                                string argValue );
        /// <summary>
        /// The source is typed as the base rule interface, so any IRuleImplementation can be
        /// passed, not only one that also implements this interface.
        /// </summary>
        void              Initialize                                          ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Rule_Abstract_intf.IRuleImplementation argSourceRule );
        /// <summary>
        /// ScopeKindIsValid and ScopeKindFrameIsValid take the same TScopeKind by value, in
        /// adjacent slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              ScopeKindIsValid                                    ( RT_PCB.TScopeKind argScopeKind );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              ScopeKindFrameIsValid                               ( RT_PCB.TScopeKind argScopeKind );
        RT_PCB.TUnit      GetDisplayUnit();
        UInt16            Priority();
        /// <summary>
        /// BeginChange takes its TRuleSet by plain ref, so the value is copied in and back out.
        /// EndChange marks the ref [In], so the marshaler copies it in only, and the caller should
        /// not rely on EndChange updating its variable.
        /// </summary>
        void              BeginChange                                         ( ref RT_PCB.TRuleSet argSavedOnlineDRCSet );
        void              EndChange                                           ( [In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetWhatsThisHelpString();
        /// <summary>
        /// Scope1Includes, Scope2Includes and CheckUnaryScope test one primitive, while
        /// SubscopeMatches and CheckBinaryScope test two. Each answer is one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              Scope1Includes                                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              Scope2Includes                                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              SubscopeMatches                                     ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              CheckBinaryScope                                    ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              CheckUnaryScope                                     ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP );
        int               GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_DataSummaryString();
        /// <summary>
        /// The descriptor-string members that take two primitives receive both as [In] interface
        /// pointers, and return a BSTR that the marshaler frees after converting it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_DescriptorStringEx                         ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_AttributesDescriptorString                 ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetState_ViolationDescriptorString                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                GenericViolation_intf.IViolationImplementation argV );
        /// <summary>
        /// GetGridEntryValue takes an int selector and two RT_PCB.IPCB_Primitive pointers.
        /// GetGridEntry1Value through GetGridEntry4Value take
        /// Datalib0_intf.IPrimitiveImplementation instead, so a caller holding one interface type
        /// cannot pass it to the other family without converting it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntryValue                                   ( int argi,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_Primitive argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_Primitive argP2 );
        /// <summary>
        /// This member adds a one-byte force-dialog flag to the Import_FromUser_Execute signature,
        /// and it sits in its own later slot rather than beside that member.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation       ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                object argGraphicalInterface,
                                                                                [MarshalAs(UnmanagedType.I1)]
                                                                                bool argForceDialog );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              SameAs                                              ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP );
        /// <summary>
        /// ActualCheck returns a container interface through the hidden out parameter. Its two
        /// primitive arguments share a type, so their order at a call site is not checked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck          ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        void              ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetSearchKeywords();
        /// <summary>
        /// NetScope and RuleKind are set by value, so the absence of [In] on these setters changes
        /// nothing.
        /// </summary>
        RT_PCB.TNetScope  GetProperty_NetScope();
        void              SetProperty_NetScope                                ( RT_PCB.TNetScope argValue );
        RT_PCB.TRuleKind  GetProperty_RuleKind();
        void              SetProperty_RuleKind                                ( RT_PCB.TRuleKind argValue );
        /// <summary>
        /// The parameter list and both primitives arrive as [In] interface pointers, so the list
        /// can be filled only through its own methods.
        /// </summary>
        void              FillHighlightParameters                             ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_ParameterList.IParameterList argParameters,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PrimitiveIsAllowedByRule                            ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrimitive );
        /// <summary>
        /// The Reset evaluator members take nothing, and the Update members take an int post index
        /// by value. Scope 1 and scope 2 have parallel slots.
        /// </summary>
        void              ResetScope1Evaluator();
        void              ResetScope2Evaluator();
        void              UpdateScope1Evaluator                               ( int argPostIndex );
        void              UpdateScope2Evaluator                               ( int argPostIndex );
        /// <summary>
        /// GetGridEntry0Value and GetGridEntry5Value through GetGridEntry7Value take no primitives,
        /// so their text cannot depend on a primitive passed by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry1Value                                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry2Value                                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry3Value                                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry4Value                                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argP2 );
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string            GetGridEntry7Value();
        /// <summary>
        /// The seventeen testpoint getters run in alphabetical order, and the seventeen setters
        /// below repeat that order. Sizes, clearances, spacing, grid and tolerance are plain 32-bit
        /// ints, and the interface itself places no constraint on their values or on how they
        /// relate to one another.
        /// </summary>
        RT_PCB.TTestpointAllowedSideSet GetState_AllowedSideSet();
        int               GetState_MaxHoleSize();
        int               GetState_MaxSize();
        int               GetState_MinHoleSize();
        int               GetState_MinSize();
        int               GetState_PreferedHoleSize();
        int               GetState_PreferedSize();
        int               GetState_TestpointGrid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_TestpointUnderComponent();
        int               GetState_TpBoardEdgeClearance();
        int               GetState_TpCompBodyClearance();
        /// <summary>
        /// The grid origin crosses as a TCoordPointWrapper by value. It is the only testpoint
        /// setting that is not an int, bool or side set.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_TpGridOrigin();
        int               GetState_TpGridTol();
        int               GetState_TpMinSpacing();
        int               GetState_TpPadHoleCenterClearance();
        int               GetState_TpViaHoleCenterClearance();
        [return: MarshalAs(UnmanagedType.I1)]
        bool              GetState_UseGrid();
        /// <summary>
        /// Every testpoint setter is marked [In] and takes its value by value, so the callee
        /// receives a copy, and changing the caller's variable afterwards has no effect on the
        /// stored setting.
        /// </summary>
        void              SetState_AllowedSideSet                             ( [In] RT_PCB.TTestpointAllowedSideSet argValue );
        void              SetState_MaxHoleSize                                ( [In] int argValue );
        void              SetState_MaxSize                                    ( [In] int argValue );
        void              SetState_MinHoleSize                                ( [In] int argValue );
        void              SetState_MinSize                                    ( [In] int argValue );
        void              SetState_PreferedHoleSize                           ( [In] int argValue );
        void              SetState_PreferedSize                               ( [In] int argValue );
        void              SetState_TestpointGrid                              ( [In] int argValue );
        void              SetState_TestpointUnderComponent                    ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        void              SetState_TpBoardEdgeClearance                       ( [In] int argValue );
        void              SetState_TpCompBodyClearance                        ( [In] int argValue );
        void              SetState_TpGridOrigin                               ( [In] RT_PCB.TCoordPointWrapper argValue );
        void              SetState_TpGridTol                                  ( [In] int argValue );
        void              SetState_TpMinSpacing                               ( [In] int argValue );
        void              SetState_TpPadHoleCenterClearance                   ( [In] int argValue );
        void              SetState_TpViaHoleCenterClearance                   ( [In] int argValue );
        void              SetState_UseGrid                                    ( [In, MarshalAs(UnmanagedType.I1)]
                                                                                bool argValue );
        /// <summary>
        /// Each pad-or-via check takes the pad or via as argPrim and answers with one byte. Those
        /// that also take an IPCB_LayerSet let the caller choose the layers to check, while the
        /// hole-size, grid and board-edge checks take only argPrim.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesSizes                              ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesShapeSize                          ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesHoleSize                           ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesStyleAndSide                       ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet );
        /// <summary>
        /// LayersSatisfySides is the only check here that takes a layer set without any primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              LayersSatisfySides                                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaAccommodatesSides                           ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesGrid                               ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim );
        /// <summary>
        /// argViolPrim is a true out parameter: the caller's prior value is not sent, and whatever
        /// pointer the callee writes comes back, including null when it writes a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesUnderComponent                     ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet,
                                                                                [Out, MarshalAs(UnmanagedType.Interface)]
                                                                                out Datalib0_intf.IPrimitiveImplementation argViolPrim );
        /// <summary>
        /// The violators list is an [In] interface pointer. The callee can add entries through the
        /// list's methods, while the one-byte return carries the pass or fail answer separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesMinSpacing                         ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                ListContainer_intf.IListContainerImplementation argViolators );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesCompBodyClearance                  ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                ListContainer_intf.IListContainerImplementation argViolators );
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesBoardEdgeClearance                 ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim );
        /// <summary>
        /// This check adds a TObjectId by value after the violators list, so it takes five
        /// arguments where the other list-taking checks take three.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool              PadOrViaSatisfiesHoleClearance                      ( [In, MarshalAs(UnmanagedType.Interface)]
                                                                                Datalib0_intf.IPrimitiveImplementation argPrim,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                RT_PCB.IPCB_LayerSet argLayerSet,
                                                                                [In, MarshalAs(UnmanagedType.Interface)]
                                                                                ListContainer_intf.IListContainerImplementation argViolators,
                                                                                RT_PCB.TObjectId argTestObjectId );
        /// <summary>
        /// The legacy side arrives as a raw int mask, not as a TTestpointAllowedSideSet. Any bit
        /// pattern the int can hold reaches the callee unchecked.
        /// </summary>
        void              ConvertLegacySideIntoRuleScope                      ( int argLegacyAllowedSideMask );
    }
}
