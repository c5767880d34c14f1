/*
 * Declares the vtable contract for an object that extends four base interfaces: rule, primitive,
 * contained object and base implementation. No logic lives here. Each member is a slot that a
 * native or managed caller reaches by position, and marshaling attributes fix how every argument
 * and result crosses the COM boundary. Many members are getter/setter pairs over the object's
 * state; the rest cover geometry queries, parameter-list import and export, modify bracketing and
 * rule scope checks. Callers and implementers share only this slot order and these data shapes, so
 * both sides must be built against the same declaration.
 */
using System.Runtime.InteropServices;
using Rule_ViasUnderSMD_intf;

namespace Rule_ViasUnderSMD_intf;

#nullable enable

/// <summary>
/// The Guid is the IID that QueryInterface matches. InterfaceIsIUnknown gives a plain vtable with
/// no IDispatch, so callers cannot bind by name at run time. Slots 0 to 2 are QueryInterface,
/// AddRef and Release, and the members below follow in declaration order. Changing the Guid,
/// reordering members, inserting one in the middle or changing any parameter type breaks every
/// binary caller built against the old layout. Appending at the end leaves existing slots where
/// they were.
/// </summary>
[ComVisible(true)]
[Guid("E6B58DFB-75FB-583E-9A8B-77090FC67386")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IViasUnderSMDConstraintImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation{
    /// <summary>
    /// Interop lays out only the members declared on this interface after IUnknown's three, not
    /// those of base interfaces, so everything reachable through this IID is declared here. The new
    /// modifier hides any same-signature base member and gives this declaration its own slot.
    /// Counting from 3, this getter is slot 3 and SetNativeWrapper is slot 4. The nint is a
    /// pointer-sized integer (8 bytes in a 64-bit process, 4 in a 32-bit one) passed as a raw
    /// value, so interop does no reference counting or lifetime tracking for whatever it addresses.
    /// </summary>
    new nint                                               GetOrCreateNativeWrapper();
    new void                                               SetNativeWrapper(nint argValue);
    /// <summary>
    /// No member carries PreserveSig, so natively each one returns an HRESULT and moves the managed
    /// result into a trailing [out, retval] pointer. This one is natively
    /// GetOrCreateManagedWrapper(IUnknown** result). A failing HRESULT from a native implementation
    /// surfaces as a managed exception, and an exception thrown by a managed implementation becomes
    /// a failing HRESULT for a native caller. UnmanagedType.Interface on object means an IUnknown
    /// pointer rather than the default VARIANT.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new object                                             GetOrCreateManagedWrapper();
    /// <summary>
    /// The object argument is marshaled as an IUnknown pointer. A managed object is handed over
    /// through a COM callable wrapper, and a pointer from native code reaches a managed
    /// implementation inside a runtime callable wrapper. [In] limits marshaling to the
    /// caller-to-callee direction, which is already the default for an interface pointer passed by
    /// value.
    /// </summary>
    new void                                               SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// UnmanagedType.I1 sends the bool as one byte: 1 for true, 0 for false. Without it, a bool on
    /// a COM interface defaults to a two-byte VARIANT_BOOL in which true is -1 (0xFFFF), so a
    /// native side expecting one byte would read the wrong width. The same one-byte rule applies
    /// wherever I1 appears below.
    /// </summary>
    new void                                               DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// Interface-typed results arrive as COM pointers that the marshaler wraps into the declared
    /// managed type. #nullable enable marks these return types as non-nullable, but nullable
    /// annotations are checked only at compile time. A null pointer from the callee still arrives
    /// as null, so the annotation gives no guarantee across this boundary.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// The node value is another raw pointer-sized integer. Its getter and setter sit in adjacent
    /// slots 9 and 10, and the marshaler neither checks nor owns what the value refers to.
    /// </summary>
    new nint                                               GetProperty_vQuadTreeNode();
    new void                                               SetProperty_vQuadTreeNode([In] nint argValue);
    /// <summary>
    /// The RT_PCB.TCopyMode argument travels as its enum's underlying integer, so changing that
    /// enum's underlying type or numeric members changes what the callee receives. The result is
    /// typed as the contained-object interface, not this one. To reach this interface's members a
    /// caller must cast, which on a COM object runs QueryInterface for the Guid above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// CopyTo takes its target as an interface pointer and returns nothing, so the caller's only
    /// result channel is the HRESULT, seen as an exception on failure. The signature does not
    /// exclude passing null or this same object; what either does is up to the implementation.
    /// </summary>
    new void                                               CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// PushSelfOnly, PushState, PopState and ClearLastState occupy slots 13 to 16 in that order.
    /// The interface enforces no pairing between pushes and pops and counts no nesting. Any balance
    /// a caller must keep is a rule of the implementation behind these slots, not of this
    /// declaration.
    /// </summary>
    new void                                               PushSelfOnly();
    new void                                               PushState(RT_PCB.TCopyMode argCopyMode);
    new void                                               PopState();
    new void                                               ClearLastState();
    /// <summary>
    /// The four values come back through ref int parameters, which the native side sees as int
    /// pointers that the callee writes through. Because they are ref rather than out, C# requires
    /// each argument to be definitely assigned before the call, for example set to 0.
    /// </summary>
    new void                                               GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Unlike the ref-parameter form above, this member returns the rectangle as a single
    /// RT_PCB.TCoordRectWrapper through the retval pointer. It crosses under default marshaling for
    /// that type, so its layout must agree on both sides.
    /// </summary>
    new RT_PCB.TCoordRectWrapper                           Get_BoundingRectangle();
    /// <summary>
    /// The two InitAfterCreation overloads share a name but not a slot. The parameterless one is
    /// slot 19 and the one taking an IPCBDM_Primitive is slot 20, counting from 3 for the first
    /// member. Native callers choose by slot, not by name or argument list, so swapping these two
    /// lines would silently route each call to the other overload.
    /// </summary>
    new void                                               InitAfterCreation();
    new void                                               InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The owner board getter and setter exchange the general primitive interface rather than a
    /// board-specific type. As far as the signature goes, the setter accepts any
    /// Datalib0_intf.IPrimitiveImplementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetInstance_OwnerBoard();
    new void                                               SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// System.Guid is a blittable 16-byte value. GetGuid writes it into the retval buffer and
    /// SetGuid copies it in; no string form is involved at this boundary.
    /// </summary>
    new System.Guid                                        GetGuid();
    new void                                               SetGuid([In] System.Guid argGuid);
    /// <summary>
    /// The three bit-field setters take different widths: ushort (16 bits), byte (8 bits) and
    /// ushort again. These match the widths that GetBitField1, GetState_BitField2 and
    /// GetState_BitField3 return further down. An int mask needs an explicit cast, and an unchecked
    /// cast drops the high bits, so (ushort)0x10001 arrives as 0x0001 and (byte)0x1FF arrives as
    /// 0xFF.
    /// </summary>
    new void                                               SetBitField1(ushort argMask);
    new void                                               SetBitField2(byte argMask);
    new void                                               SetBitField3(ushort argMask);
    /// <summary>
    /// The memory index is a plain int with no range set by the signature, so which indices are
    /// accepted, and what an out-of-range one does, is up to the implementation. The getter returns
    /// one byte. The setter in the next slot takes the index first and the value second.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_InSelectionMemory(int argMemoryIndex);
    new void                                               SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Several properties below follow one pattern: a getter whose bool result is marshaled as one
    /// byte through the retval pointer, and a setter whose bool argument carries [In] and I1.
    /// Getter and setter are not always adjacent. DanglingEnd1 and DanglingEnd2 list both getters
    /// before both setters, so their slots run get1, get2, set1, set2.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_IsPreRoute();
    new void                                               SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_DanglingEnd1();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_DanglingEnd2();
    new void                                               SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_ForceHollowDashedDraw();
    new void                                               SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_ForceHollowHatchedDraw();
    new void                                               SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// GetProperty_WasInBoard has no matching setter in this interface, so through these slots the
    /// value can only be read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_WasInBoard();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_InBackground();
    new void                                               SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// RT_PCB.IMechanicalLayerKindMap crosses as an interface pointer in both directions. The
    /// signature allows a null map, which arrives as a null pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new RT_PCB.IMechanicalLayerKindMap                     GetState_LayerKindMap();
    new void                                               SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    /// <summary>
    /// These three getters return 16, 8 and 16 bits, the same widths the SetBitField setters take,
    /// so a value read here can be written back unchanged. The GetState_ prefix on two of them and
    /// not the first is only a naming difference, since native callers bind by slot.
    /// </summary>
    new ushort                                             GetBitField1();
    new byte                                               GetState_BitField2();
    new ushort                                             GetState_BitField3();
    /// <summary>
    /// IndexForSave, InDRCCheck, vIndex and vTag have setters a few lines below; LocalUniqueID has
    /// none here. Widths matter at this boundary. IndexForSave is a signed 32-bit int,
    /// LocalUniqueID an unsigned 32-bit uint, and vIndex and vTag unsigned 16-bit, so a vIndex
    /// above 65535 cannot be represented.
    /// </summary>
    new int                                                GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_InDRCCheck();
    new uint                                               GetState_LocalUniqueID();
    new ushort                                             GetState_vIndex();
    new ushort                                             GetState_vTag();
    new void                                               SetState_IndexForSave([In] int argValue);
    new void                                               SetState_vIndex([In] ushort argValue);
    new void                                               SetState_vTag([In] ushort argValue);
    new void                                               SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Each Direct mode and Direct manual-expansion value has its own getter/setter pair.
    /// TMaskExpansionMode values cross as the enum's underlying integer, so a value outside the
    /// enum's named members still passes through unchanged; the marshaler does no range check.
    /// </summary>
    new RT_PCB.TMaskExpansionMode                          GetState_PasteMaskExpansionModeDirect();
    new void                                               SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
    new int                                                GetState_PasteMaskManualExpansionDirect();
    new void                                               SetState_PasteMaskManualExpansionDirect([In] int argValue);
    new RT_PCB.TMaskExpansionMode                          GetState_SolderMaskExpansionModeDirect();
    new void                                               SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
    new int                                                GetState_SolderMaskManualExpansionDirect();
    new void                                               SetState_SolderMaskManualExpansionDirect([In] int argValue);
    /// <summary>
    /// DMPrimitive can be read here but has no setter. The only members in this interface that
    /// accept an IPCBDM_Primitive are InitAfterCreation and Init.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
    /// <summary>
    /// This second group repeats paste and solder mask expansion, manual expansion and mode without
    /// the Direct suffix. Its setters omit [In], which makes no difference for by-value int and
    /// enum arguments, since they are copied in either way. Both groups have distinct slots, and
    /// the declaration ties none of them together, so a caller must pick the member it means.
    /// </summary>
    new int                                                GetState_PasteMaskExpansion();
    new int                                                GetState_PasteMaskManualExpansion();
    new RT_PCB.TMaskExpansionMode                          GetState_PasteMaskExpansionMode();
    new int                                                GetState_SolderMaskExpansion();
    new int                                                GetState_SolderMaskManualExpansion();
    new RT_PCB.TMaskExpansionMode                          GetState_SolderMaskExpansionMode();
    new void                                               SetState_PasteMaskExpansion(int argValue);
    new void                                               SetState_PasteMaskManualExpansion(int argValue);
    new void                                               SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
    new void                                               SetState_SolderMaskExpansion(int argValue);
    new void                                               SetState_SolderMaskManualExpansion(int argValue);
    new void                                               SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
    /// <summary>
    /// The Enabled family lists all seven getters first, then all seven setters in the same order.
    /// As a result, each of Enabled, Direct, vNet, vPolygon, vComponent, vCoordinate and vDimension
    /// sits exactly seven slots before its setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Enabled();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Enabled_Direct();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Enabled_vNet();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Enabled_vPolygon();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Enabled_vComponent();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Enabled_vCoordinate();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Enabled_vDimension();
    new void                                               SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               Get_DynamicDraw();
    new void                                               Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The unique ID crosses as a BSTR. For the result, the marshaler copies the BSTR into a
    /// managed string and frees the native one, so a native implementation must return a newly
    /// allocated BSTR it gives up. For the setter, a temporary BSTR is allocated for the call and
    /// freed after it returns, so a native implementation that keeps the text must copy it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetProperty_UniqueID();
    new void                                               SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               Get_DrawAsPreview();
    new void                                               Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The propagation delay is a 64-bit double passed and returned by value; the type carries no
    /// unit.
    /// </summary>
    new double                                             GetState_PropagationDelay();
    new void                                               SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_IsEmbeddedComponentCavity();
    /// <summary>
    /// PadOwner uses the same primitive interface type as the owner board in both directions, and
    /// null is not excluded by the signature.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetState_PadOwner();
    new void                                               SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// ObjectID is read-only here. It and the layer pair just below use RT_PCB types with no
    /// MarshalAs attribute, so they cross under default marshaling for their declared types.
    /// </summary>
    new RT_PCB.TObjectId                                   GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetQueuedForRedraw();
    new void                                               SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    new RT_PCB.TV7_LayerWrapper                            GetInstance_Layer();
    new void                                               SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetIsModified();
    /// <summary>
    /// GetDRCErrorColor returns a uint and GetDRCState an RT_PCB.TDRCState. Neither has a setter
    /// slot.
    /// </summary>
    new uint                                               GetDRCErrorColor();
    new RT_PCB.TDRCState                                   GetDRCState();
    /// <summary>
    /// The paste mask settings form get/set pairs: enabled, manual enabled, use percent, percent,
    /// manual use percent and manual percent. The percent values are doubles, and nothing in the
    /// signature bounds them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_PasteMaskEnabled();
    new void                                               SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_PasteMaskManualEnabled();
    new void                                               SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_PasteMaskUsePercent();
    new void                                               SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new double                                             GetState_PasteMaskPercent();
    new void                                               SetState_PasteMaskPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_PasteMaskManualUsePercent();
    new void                                               SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new double                                             GetState_PasteMaskManualPercent();
    new void                                               SetState_PasteMaskManualPercent([In] double argValue);
    /// <summary>
    /// The OperState pairs begin here. SelectionMemoryFlags is a single byte, so it holds at most
    /// eight flag bits, and an int holding more than that loses its upper bits when cast to byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetOperState_IsModifying();
    new void                                               SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    new byte                                               GetOperState_SelectionMemoryFlags();
    new void                                               SetOperState_SelectionMemoryFlags(byte argValue);
    /// <summary>
    /// Back-connected and forward-connected primitives are exchanged as primitive interface
    /// pointers. The signature allows either setter to receive null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetOperState_BackConnectedPrim();
    new void                                               SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetOperState_ForwardConnectedPrim();
    new void                                               SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// ConnectiveNode, like FFPGAPin further down, is an nint: a pointer-sized value passed through
    /// untouched and never reference-counted by interop.
    /// </summary>
    new nint                                               GetOperState_ConnectiveNode();
    new void                                               SetOperState_ConnectiveNode(nint argValue);
    /// <summary>
    /// PreviewColor is a 32-bit uint and PreviewOpacity a 32-bit float. These are the same two
    /// types as the color and opacity arguments of SetState_Preview.
    /// </summary>
    new uint                                               GetOperState_PreviewColor();
    new void                                               SetOperState_PreviewColor(uint argValue);
    new float                                              GetOperState_PreviewOpacity();
    new void                                               SetOperState_PreviewOpacity(float argValue);
    /// <summary>
    /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent pairs all exchange
    /// Datalib0_intf.IGroupImplementation pointers. Each getter sits exactly one slot before its
    /// setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetOperState_vPolygon();
    new void                                               SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetOperState_vComponent();
    new void                                               SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetOperState_vCoordinate();
    new void                                               SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetOperState_vDimension();
    new void                                               SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetOperState_vLibComponent();
    new void                                               SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    new nint                                               GetOperState_FFPGAPin();
    new void                                               SetOperState_FFPGAPin(nint argValue);
    /// <summary>
    /// SubPolyIndex and UnionIndex are signed ints, so negative values cross unchanged. The two
    /// timestamps here and CreationTimestamp below are unsigned 32-bit, so nothing above 4294967295
    /// fits.
    /// </summary>
    new int                                                GetOperState_SubPolyIndex();
    new void                                               SetOperState_SubPolyIndex(int argValue);
    new uint                                               GetOperState_DeletionTimestamp();
    new void                                               SetOperState_DeletionTimestamp(uint argValue);
    new uint                                               GetOperState_TouchTimestamp();
    new void                                               SetOperState_TouchTimestamp(uint argValue);
    /// <summary>
    /// Violations is exchanged as a whole container interface. ViolationCount further down returns
    /// an int on its own, and the declaration does not tie the two together.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new AbstractContainer_intf.IContainerImplementation    GetOperState_Violations();
    new void                                               SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new RT_PCB.IPCB_SharedUnion                            GetOperState_vSharedUnion();
    new void                                               SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetOperState_SharedUnionOwner();
    new void                                               SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// VNext, VPrev and VTail list their getters first, then the 3D data getter, then the three
    /// setters, so the slots here do not run in getter-setter pairs. GetProperty_3DData has no
    /// setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetProperty_VNext();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetProperty_VPrev();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetProperty_VTail();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    new void                                               SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    new void                                               SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    new void                                               SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetOperState_vNet();
    new void                                               SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    new int                                                GetOperState_UnionIndex();
    new void                                               SetOperState_UnionIndex(int argValue);
    new uint                                               GetOperState_CreationTimestamp();
    new void                                               SetOperState_CreationTimestamp(uint argValue);
    /// <summary>
    /// Keepout restrictions cross by value as RT_PCB.TKeepoutRestrictionsSet in both directions,
    /// with [In] on the setter. Get_KeepoutEnabled is a separate read-only flag.
    /// </summary>
    new RT_PCB.TKeepoutRestrictionsSet                     GetProperty_KeepoutRestrictions();
    new void                                               SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               Get_KeepoutEnabled();
    new void                                               ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    /// <summary>
    /// ExpressionResults_Get reports two bools, its return value and an out argument, each one byte
    /// under I1. Because the argument is out, the callee must assign it and the caller's variable
    /// needs no starting value. Native code receives a pointer for it in addition to the retval
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               ExpressionResults_Clear();
    new void                                               SwapLayerPairsForCustomMaskLayers();
    new void                                               Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The Begin, End, Cancel and EndCancel modify members and their Check variants each have their
    /// own slot. The interface does not require a begin to be followed by an end or a cancel.
    /// EndModify and CheckEndModify take event data as an nint, which the marshaler passes without
    /// interpreting.
    /// </summary>
    new void                                               BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    new void                                               EndModify([In] nint argEventData);
    new void                                               CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void                                               EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void                                               CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    new void                                               CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void                                               CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void                                               CheckEndModify([In] nint argEventData);
    /// <summary>
    /// Replicate_IPrimitiveImplementation takes the same copy-mode enum as Replicate but returns
    /// the primitive interface. It has its own slot, so natively it is a separate method, not an
    /// overload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    new RT_PCB.TViewableObjectID                           GetState_ViewableObjectID();
    new void                                               SetState_Default();
    new RT_PCB.TCoordPointWrapper                          GetState_Location();
    /// <summary>
    /// Getstate_x and Getstate_y differ in case from the GetState_ members around them. Native
    /// callers bind by slot, so the spelling does not reach them, but managed callers bind by exact
    /// name. Renaming either one breaks managed code while leaving native callers unaffected.
    /// </summary>
    new int                                                Getstate_x();
    new int                                                Getstate_y();
    new void                                               SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    new void                                               Setstate_x(int argx);
    new void                                               Setstate_y(int argy);
    /// <summary>
    /// StrictHitTest, like DragTest further down, takes a point as two separate ints rather than a
    /// point wrapper and returns a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_StrictHitTest(int argHitX, int argHitY);
    new int                                                ViolationCount();
    /// <summary>
    /// These rectangle variants use the same four-ref-int pattern as GetState_BoundingRectangle, so
    /// each argument must be assigned before the call. The OnLayer form also returns a bool. The
    /// signature does not say whether the four values are written when that bool is false.
    /// </summary>
    new void                                               GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void                                               GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void                                               GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void                                               GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void                                               GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_ObjectIDString();
    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute take the graphical interface as a bare object
    /// marshaled as IUnknown and return an RT_PCB.TChangeScope. The pre-process and post-process
    /// slots take and return nothing, and the declaration does not require them to be called around
    /// Execute.
    /// </summary>
    new RT_PCB.TChangeScope                                Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    new void                                               Import_FromUser_PreProcess();
    new RT_PCB.TChangeScope                                Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    new void                                               Import_FromUser_PostProcess();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsHidden();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsFreePrimitive();
    new void                                               RepositionInSpatialTree();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               SetState_XSizeYSize();
    new void                                               SetState_LayersUsed();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsRedundent();
    /// <summary>
    /// The warehouse registration callbacks all return nothing. The spatial pair receives a board
    /// as a primitive interface, while the primary pair takes no argument.
    /// </summary>
    new void                                               On_RegisterWithPrimaryWarehouse();
    new void                                               On_CancelPrimaryWarehouseRegistration();
    new void                                               On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    new void                                               On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    new void                                               HighLight();
    new void                                               ConnectivelyInValidate();
    new void                                               HideNetConnects();
    new void                                               ShowNetConnects();
    new void                                               HideNetJumpers();
    new void                                               ShowNetJumpers();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Movement members take plain int offsets or positions, and rotations take a double angle; the
    /// types carry no unit or angle convention. SetState_SwapToOtherSide and SetState_Mirror share
    /// an identical signature, an int axis and an RT_PCB.TMirrorOperation. A native caller that
    /// uses the wrong slot therefore compiles and runs against the other member without any type
    /// error.
    /// </summary>
    new void                                               FreeRotate(int argx, int argy);
    new void                                               MoveByXY(int argx, int argy);
    new void                                               FastMoveByXY(int argx, int argy);
    new void                                               MoveToXY(int argx, int argy);
    new void                                               SetState_RotateBy(double argRotationAngle);
    new void                                               SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    new void                                               SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    new void                                               SetState_SwapLayerPairs();
    new void                                               SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_DragTest(int argPntX, int argPntY);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_Identifier();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_DescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_DetailString();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_Handle();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    new void                                               ResetIndex();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_ShortDescriptorString();
    /// <summary>
    /// The unversioned pair and the Version4, 6 and 7 pairs return nothing.
    /// Export_ToParameters_Version3 returns a bool, while its import counterpart does not, and the
    /// Version3 import sits after RequiredParamterSpace rather than beside the other imports. Each
    /// version has its own slot, so adding a version means appending a member rather than altering
    /// an existing signature.
    /// </summary>
    new void                                               Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void                                               Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new int                                                RequiredParamterSpace();
    new void                                               Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    new void                                               RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsRoom();
    new RT_PCB.TObjectId                                   GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_LockedUseOwner();
    /// <summary>
    /// MaskExpansion returns an int and HasMaskExpansion a bool for the same layer-wrapper
    /// argument, which is passed by value with no MarshalAs attribute.
    /// </summary>
    new int                                                MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    new void                                               NormalizeComponentRotation();
    new void                                               RemoveFromGraphicalView();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               HasPasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               HasSolderMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    new void                                               GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    new void                                               SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The Calculated getters are read-only. They return ints, except Topology as
    /// RT_PCB.TNetTopology, PasteMaskEnabled as a one-byte bool and PowerPlaneConnectStyle as
    /// RT_PCB.TPlaneConnectStyle.
    /// </summary>
    new int                                                GetState_Calculated_RoutingMinWidth();
    new RT_PCB.TNetTopology                                GetState_Calculated_Topology();
    new int                                                GetState_Calculated_RoutingViaWidth();
    new int                                                GetState_Calculated_ReliefConductorWidth();
    new int                                                GetState_Calculated_ReliefEntries();
    new int                                                GetState_Calculated_ReliefAirGap();
    new int                                                GetState_Calculated_PasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_Calculated_PasteMaskEnabled();
    new int                                                GetState_Calculated_SolderMaskExpansion();
    new int                                                GetState_Calculated_PowerPlaneClearance();
    new int                                                GetState_Calculated_PowerPlaneReliefExpansion();
    new RT_PCB.TPlaneConnectStyle                          GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// This member takes a layer and a double and returns an int; the next one takes a layer and an
    /// int and returns a double. Because one side is an int, a percentage sent through both can
    /// come back different, and any rounding applied is not visible in the signature.
    /// </summary>
    new int                                                GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    new double                                             GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_Selected();
    new void                                               SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    new void                                               SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               DisplayOnHiddenLayers();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               PrimUsed();
    new void                                               SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               DRCError();
    new void                                               SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               MiscFlag1();
    new void                                               SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               MiscFlag2();
    new void                                               SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               MiscFlag3();
    new void                                               SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               EnableDraw();
    new void                                               SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               Moveable();
    new void                                               SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetUserRouted();
    new void                                               SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               TearDrop();
    new void                                               SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsTenting();
    new void                                               SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsTenting_Top();
    new void                                               SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsTenting_Bottom();
    new void                                               SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsPasteEnabled_Top();
    new void                                               SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsPasteEnabled_Bottom();
    new void                                               SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsTestPoint_Top();
    new void                                               SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsTestPoint_Bottom();
    new void                                               SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsAssyTestPoint_Top();
    new void                                               SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsAssyTestPoint_Bottom();
    new void                                               SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsGroup();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsKeepout();
    new void                                               SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsSmartUnion();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               AllowGlobalEdit();
    new void                                               SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               PolygonOutline();
    new void                                               SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               TempLocked();
    new void                                               SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InBoard();
    new void                                               SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InPolygon();
    new void                                               SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InComponent();
    new void                                               SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InNet();
    new void                                               SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InCoordinate();
    new void                                               SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InDimension();
    new void                                               SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InPolygonUnshelving();
    new void                                               SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsElectricalPrim();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    new uint                                               GetHighLightColor();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetLogicalNet();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetLogicalComponent();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IGroupImplementation                 GetLogicalPolygon();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new Datalib0_intf.IPrimitiveImplementation             GetLogicalDifferentialPair();
    new int                                                GetBoardOriginX();
    new int                                                GetBoardOriginY();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               DrawUsingViolationColor();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               HandleNeeded();
    new void                                               CreateHandle();
    new void                                               DestroyHandle();
    new void                                               ResetUniqueIds();
    new void                                               ResetGuids();
    /// <summary>
    /// SetState_Preview takes eight arguments in a fixed order: a one-byte bool, a uint color, a
    /// float opacity, two ints and three floats. Because three floats sit in a row, swapping argSX,
    /// argSY and argSZ compiles without complaint, so call sites must follow the declared order.
    /// </summary>
    new void                                               SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    new void                                               GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    new void                                               SwapAssemblyTestPoint();
    new void                                               SwapFabricationTestPoint();
    new void                                               SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]          
    new RT_PCB.IPCB_LayerSet                               GetForbiddenLayers();
    new RT_PCB.TV7_LayerWrapper                            DefaultLayerForPlacement();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    new void                                               TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
    new void                                               SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    new void                                               ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsSplitPlaneRegion();
    new void                                               SetKeepoutIfPrimOnKeepOutLayer();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             HelpObjectIDStrings();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               IsData3DDefined();
    /// <summary>
    /// NewSharedUnion and NeedsToProcessSharedUnion have separate slots. The shared union itself is
    /// exchanged through the vSharedUnion and SharedUnionOwner pairs declared earlier.
    /// </summary>
    new void                                               NewSharedUnion();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               NeedsToProcessSharedUnion();
    /// <summary>
    /// ExpandPrimitive is the only member here that takes a Datalib0_intf.IProcPrimitive.
    /// HandleBeforeClear and HandleClear take nothing.
    /// </summary>
    new void                                               ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    new void                                               HandleBeforeClear();
    new void                                               HandleClear();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetProperty_Scope1Expression();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetProperty_Scope2Expression();
    new void                                               SetProperty_Scope1Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    new void                                               SetProperty_Scope2Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule          GetProperty_RSRule();
    new void                                               SetProperty_RSRule([In][MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
    /// <summary>
    /// TmpPriority is a read-write ushort, and Priority further down returns a ushort with no
    /// setter. Both are 16-bit unsigned, so values run from 0 to 65535.
    /// </summary>
    new ushort                                             GetProperty_TmpPriority();
    new void                                               SetProperty_TmpPriority([In] ushort argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_DRCEnabled();
    new void                                               SetProperty_DRCEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_RestoringPushedState();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetProperty_Comment();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_DefinedByLogicalDocument();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_IsAdvanced();
    new RT_PCB.TRuleLayerKind                              GetProperty_LayerKind();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetProperty_Name();
    new int                                                GetProperty_PassedCount();
    new void                                               SetProperty_Comment([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    new void                                               SetProperty_DefinedByLogicalDocument([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_IsAdvanced([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    new void                                               SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
    new void                                               SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    new void                                               SetProperty_PassedCount([In] int argValue);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_Data();
    new void                                               SetState_Data([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetProperty_RuleEnabled();
    new void                                               SetProperty_RuleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetProperty_CustomRuleSetId();
    new void                                               SetProperty_CustomRuleSetId([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetProperty_CustomRuleSetName_ImportExport();
    new void                                               SetProperty_CustomRuleSetName_ImportExport([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// Initialize takes its source as the base rule interface, not this interface, so the signature
    /// accepts any object implementing Rule_Abstract_intf.IRuleImplementation.
    /// </summary>
    new void                                               Initialize([In][MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
    new RT_PCB.TUnit                                       GetDisplayUnit();
    new ushort                                             Priority();
    /// <summary>
    /// BeginChange takes an RT_PCB.TRuleSet by ref, so the callee may write back into the caller's
    /// variable. EndChange takes it by [In] ref: it is passed by reference, but for a non-blittable
    /// type the marshaler copies only inward, so the callee's writes are not copied back. For a
    /// blittable type the memory is pinned, and writes would still be visible.
    /// </summary>
    new void                                               BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
    new void                                               EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetWhatsThisHelpString();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               Scope1Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               Scope2Includes([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               SubscopeMatches([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               CheckBinaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               CheckUnaryScope([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    new int                                                GetState_CollisionExpansion();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_DataSummaryString();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_DescriptorStringEx([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_ScopeDescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_AttributesDescriptorString([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetState_ViolationDescriptorString([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntryValue(int argi, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
    /// <summary>
    /// Import_FromUser_Execute_IRuleImplementation extends Import_FromUser_Execute with a one-byte
    /// bool and has its own slot, so to a native caller the two are not overloads.
    /// </summary>
    new RT_PCB.TChangeScope                                Import_FromUser_Execute_IRuleImplementation([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               SameAs([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
    [return: MarshalAs(UnmanagedType.Interface)]          
    new AbstractContainer_intf.IContainerImplementation    ActualCheck([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    new void                                               ResetCache();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetSearchKeywords();
    /// <summary>
    /// The NetScope and RuleKind pairs pass their RT_PCB enums by value without [In], which behaves
    /// the same as with it for a by-value enum.
    /// </summary>
    new RT_PCB.TNetScope                                   GetProperty_NetScope();
    new void                                               SetProperty_NetScope(RT_PCB.TNetScope argValue);
    new RT_PCB.TRuleKind                                   GetProperty_RuleKind();
    new void                                               SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
    /// <summary>
    /// FillHighlightParameters receives a parameter list and two primitives and returns nothing.
    /// [In] affects only the pointer's marshaling, so anything the callee adds to that list object
    /// is visible to the caller through the same reference.
    /// </summary>
    new void                                               FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               PrimitiveIsAllowedByRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// The evaluator members come in Scope1 and Scope2 pairs. Reset takes nothing, and Update takes
    /// an int argPostIndex whose valid range the signature does not state.
    /// </summary>
    new void                                               ResetScope1Evaluator();
    new void                                               ResetScope2Evaluator();
    new void                                               UpdateScope1Evaluator(int argPostIndex);
    new void                                               UpdateScope2Evaluator(int argPostIndex);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry0Value();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry1Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry2Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry3Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry4Value([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry5Value();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry6Value();
    [return: MarshalAs(UnmanagedType.BStr)]               
    new string                                             GetGridEntry7Value();
    [return: MarshalAs(UnmanagedType.I1)]                 
    new bool                                               GetState_Allowed();
    new void                                               SetState_Allowed([In][MarshalAs(UnmanagedType.I1)] bool argValue);
}
