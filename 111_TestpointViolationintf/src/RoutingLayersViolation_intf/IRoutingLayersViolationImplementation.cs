/*
 * Declares the COM-visible contract through which a routing-layers violation object is called
 * across the managed/native boundary, combining the members of five base interfaces into one
 * interface identity. A COM interface's vtable holds only IUnknown's three slots plus the members
 * declared directly on that interface, so the inherited members are declared again here with new,
 * and the declaration order below is the slot order native callers index into. Most members are
 * get/set pairs over state kept by the implementing object. Interface arguments travel as COM
 * pointers, strings as BSTRs and bools as single bytes. The interface itself holds no state and
 * contains no method bodies.
 */
namespace RoutingLayersViolation_intf;

using System;
using System.Runtime.InteropServices;
using RT_PCB;

/// <summary>
/// ComVisible(true) exposes the interface to COM even when the assembly default hides types.
/// InterfaceIsIUnknown gives it no IDispatch slots, so callers cannot bind by name and can reach
/// members only by position. QueryInterface, AddRef and Release take slots 0, 1 and 2, so the first
/// member declared below is slot 3. The Guid is the interface identifier used in QueryInterface;
/// changing it makes lookups under the old identifier fail.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("00af5181-bb10-5997-86bb-6e92b2fdeb34")]
public interface IRoutingLayersViolationImplementation : GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{

    /// <summary>
    /// Occupies vtable slot 3, the first after IUnknown, and SetNativeWrapper occupies slot 4. nint
    /// is pointer-sized: 8 bytes in a 64-bit process and 4 in a 32-bit one, so both sides must run
    /// with the same bitness. The value crosses as raw bits, and nothing here transfers ownership
    /// of what it points to.
    /// </summary>
    public new nint
  GetOrCreateNativeWrapper ();
    public new void
  SetNativeWrapper (nint argValue);

    /// <summary>
    /// A return typed object with UnmanagedType.Interface crosses as a plain IUnknown pointer and
    /// carries no specific interface type. The caller has to cast or query for the interface it
    /// needs. The setter that follows takes the same kind of pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new object
  GetOrCreateManagedWrapper ();
    public new void
  SetManagedWrapper ([In, MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// Without MarshalAs(I1), a bool in a COM interface method marshals as a 2-byte VARIANT_BOOL
    /// with true as -1. I1 makes it one byte, with 1 for true and 0 for false. The native side must
    /// read and write a single byte here and in every other bool parameter and return marked the
    /// same way.
    /// </summary>
    public new void
  DoDispose ([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// Interface-typed returns cross as COM pointers with a reference taken for the caller, and a
    /// null managed reference crosses as a null pointer. Callers should therefore be ready to
    /// receive null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new ContainedObject_intf.IContainedObjectImplementation
  GetProperty_LastState ();
    /// <summary>
    /// The quad-tree node value is an opaque pointer-sized integer. Neither this getter nor the
    /// setter below interprets it, and a value read on a 32-bit process cannot be carried to a
    /// 64-bit one.
    /// </summary>
    public new nint
  GetProperty_vQuadTreeNode ();
    public new void
  SetProperty_vQuadTreeNode ([In] nint argValue);

    /// <summary>
    /// Replicate and Replicate_IPrimitiveImplementation take the same single TCopyMode argument and
    /// differ only in return type. C# cannot overload on return type alone, so the two must have
    /// distinct names, and each keeps its own slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new ContainedObject_intf.IContainedObjectImplementation
  Replicate (TCopyMode argCopyMode);
    /// <summary>
    /// [In] applies to marshaling of the target pointer only. Through that pointer the callee can
    /// still change the target object itself, so argP is not protected from modification.
    /// </summary>
    public new void
  CopyTo ([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

    /// <summary>
    /// Takes no arguments, unlike PushState, which receives the same TCopyMode value that Replicate
    /// and CopyTo take. These four state members sit in consecutive slots, and their order must
    /// stay as written.
    /// </summary>
    public new void
  PushSelfOnly ();
    public new void
  PushState (TCopyMode argCopyMode);
    public new void
  PopState ();
    public new void
  ClearLastState ();
    /// <summary>
    /// The four corners are ref ints, so they travel both in and out. C# requires the caller to
    /// assign all four before the call. Each is a signed 32-bit value, from -2147483648 to
    /// 2147483647.
    /// </summary>
    public new void
  GetState_BoundingRectangle (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Offers the same rectangle as a single TCoordRectWrapper value instead of four ref ints. The
    /// two forms sit in separate slots.
    /// </summary>
    public new TCoordRectWrapper
  Get_BoundingRectangle ();

    /// <summary>
    /// The two InitAfterCreation overloads are told apart by their parameter lists in C#, but by
    /// position in the vtable. This parameterless one comes first. Swapping the two declarations
    /// would send native callers to the wrong method.
    /// </summary>
    public new void
  InitAfterCreation ();
    public new void
  InitAfterCreation ([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// The owner board is typed as a general primitive interface. The same interface type is
    /// accepted by SetState_Board and by the spatial-warehouse registration calls further down.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetInstance_OwnerBoard ();
    public new void
  SetInstance_OwnerBoard ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// Returns a 16-byte System.Guid by value. It is a per-object value and is separate from the
    /// interface identifier given in the attribute on this interface.
    /// </summary>
    public new Guid
  GetGuid ();
    public new void
  SetGuid ([In] Guid argGuid);

    /// <summary>
    /// The three bit-field setters take 16-bit, 8-bit and 16-bit masks, and the matching getters
    /// further down return the same widths. For example, a byte holds at most 255 and a ushort at
    /// most 65535, so a mask such as 0x1FF does not fit the second field. The getter names are not
    /// uniform: GetBitField1 has no State_ while the other two have it.
    /// </summary>
    public new void
  SetBitField1 (ushort argMask);
    public new void
  SetBitField2 (byte argMask);
    public new void
  SetBitField3 (ushort argMask);

    /// <summary>
    /// The selection memory is addressed by a signed int index. A separate 8-bit value for the same
    /// subject is reached through GetOperState_SelectionMemoryFlags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_InSelectionMemory (int argMemoryIndex);
    public new void
  SetProperty_InSelectionMemory (
        int argMemoryIndex,
        [MarshalAs(UnmanagedType.I1)] bool argValue
    );

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_IsPreRoute ();
    public new void
  SetProperty_IsPreRoute ([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_DanglingEnd1 ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_DanglingEnd2 ();
    public new void
  SetProperty_DanglingEnd1 ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    public new void
  SetProperty_DanglingEnd2 ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_ForceHollowDashedDraw ();
    public new void
  SetProperty_ForceHollowDashedDraw ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_ForceHollowHatchedDraw ();
    public new void
  SetProperty_ForceHollowHatchedDraw ([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Has no matching setter anywhere in this interface, so the value is read-only through this
    /// contract.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_WasInBoard ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_InBackground ();
    public new void
  SetProperty_InBackground ([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    public new RT_PCB.IMechanicalLayerKindMap
  GetState_LayerKindMap ();
    public new void
  SetState_LayerKindMap ([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    public new ushort
  GetBitField1 ();

    public new byte
  GetState_BitField2 ();

    public new ushort
  GetState_BitField3 ();

    /// <summary>
    /// The save index is a signed 32-bit int, while vIndex and vTag below are ushorts limited to 0
    /// through 65535. A value outside that range cannot be passed to their setters without an
    /// explicit cast.
    /// </summary>
    public new int
  GetState_IndexForSave ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_InDRCCheck ();

    /// <summary>
    /// LocalUniqueID is an unsigned 32-bit number with no setter here. The string UniqueID further
    /// down has both a getter and a setter. The interface does not tie the two together.
    /// </summary>
    public new uint
  GetState_LocalUniqueID ();

    public new ushort
  GetState_vIndex ();

    public new ushort
  GetState_vTag ();

    public new void
  SetState_IndexForSave ([In] int argValue);

    public new void
  SetState_vIndex ([In] ushort argValue);

    public new void
  SetState_vTag ([In] ushort argValue);

    public new void
  SetState_InDRCCheck ([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The Direct mask getters and setters are separate slots from the non-Direct ones declared
    /// from GetState_PasteMaskExpansion onward. Nothing in the interface defines how the two sets
    /// relate, so any link between them belongs to the implementation.
    /// </summary>
    public new TMaskExpansionMode
  GetState_PasteMaskExpansionModeDirect ();
    public new void
  SetState_PasteMaskExpansionModeDirect ([In] TMaskExpansionMode argValue);

    public new int
  GetState_PasteMaskManualExpansionDirect ();
    public new void
  SetState_PasteMaskManualExpansionDirect ([In] int argValue);

    public new TMaskExpansionMode
  GetState_SolderMaskExpansionModeDirect ();
    public new void
  SetState_SolderMaskExpansionModeDirect ([In] TMaskExpansionMode argValue);

    public new int
  GetState_SolderMaskManualExpansionDirect ();
    public new void
  SetState_SolderMaskManualExpansionDirect ([In] int argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    public new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive
  GetProperty_DMPrimitive ();

    public new int
  GetState_PasteMaskExpansion ();

    public new int
  GetState_PasteMaskManualExpansion ();

    public new TMaskExpansionMode
  GetState_PasteMaskExpansionMode ();

    public new int
  GetState_SolderMaskExpansion ();

    public new int
  GetState_SolderMaskManualExpansion ();

    public new TMaskExpansionMode
  GetState_SolderMaskExpansionMode ();

    /// <summary>
    /// These non-Direct setters carry no [In]. For by-value int and enum parameters that makes no
    /// difference, because such arguments are only marshaled inward.
    /// </summary>
    public new void
  SetState_PasteMaskExpansion (int argValue);

    public new void
  SetState_PasteMaskManualExpansion (int argValue);

    public new void
  SetState_PasteMaskExpansionMode (TMaskExpansionMode argValue);

    public new void
  SetState_SolderMaskExpansion (int argValue);

    public new void
  SetState_SolderMaskManualExpansion (int argValue);

    public new void
  SetState_SolderMaskExpansionMode (TMaskExpansionMode argValue);

    /// <summary>
    /// Seven enabled-state getters are declared first, then seven setters in the same order: plain,
    /// Direct, vNet, vPolygon, vComponent, vCoordinate and vDimension. Keeping both blocks aligned
    /// keeps every slot at its index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Enabled ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Enabled_Direct ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Enabled_vNet ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Enabled_vPolygon ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Enabled_vComponent ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Enabled_vCoordinate ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Enabled_vDimension ();
    public new void
  SetProperty_Enabled ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    public new void
  SetProperty_Enabled_Direct ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    public new void
  SetProperty_Enabled_vNet ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    public new void
  SetProperty_Enabled_vPolygon ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    public new void
  SetProperty_Enabled_vComponent ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    public new void
  SetProperty_Enabled_vCoordinate ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Writing [In] [MarshalAs(...)] as two attribute lists is equivalent to the comma-joined form
    /// used elsewhere, and it produces the same marshaling.
    /// </summary>
    public new void
  SetProperty_Enabled_vDimension ([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool Get_DynamicDraw();
    public new void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The returned BSTR is allocated by the callee. The marshaler copies it into a managed string
    /// and then frees it. A null managed string crosses as a null BSTR in either direction.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetProperty_UniqueID ();
    public new void
  SetProperty_UniqueID ([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  Get_DrawAsPreview ();
    public new void
  Set_DrawAsPreview ([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The propagation delay is an 8-byte double. Its unit is not fixed by this interface.
    /// </summary>
    public new double
  GetState_PropagationDelay ();
    public new void
  SetState_PropagationDelay ([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_IsEmbeddedComponentCavity ();

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetState_PadOwner ();
    public new void
  SetState_PadOwner (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue
    );

    /// <summary>
    /// Returns a TObjectId. GetState_ObjectIdUseOwner further down returns the same type from a
    /// separate slot.
    /// </summary>
    public new TObjectId
  GetInstance_ObjectID ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetQueuedForRedraw ();
    public new void
  SetQueuedForRedraw ([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer is passed and returned as TV7_LayerWrapper with no marshaling attribute. The same
    /// type appears in every per-layer member below.
    /// </summary>
    public new TV7_LayerWrapper
  GetInstance_Layer ();
    public new void
  SetInstance_Layer (TV7_LayerWrapper argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetIsModified ();

    /// <summary>
    /// Colors in this interface are unsigned 32-bit values: DRC error, highlight, violation and
    /// preview color. The interface does not define their channel order.
    /// </summary>
    public new uint
  GetDRCErrorColor ();

    public new TDRCState
  GetDRCState ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_PasteMaskEnabled ();
    public new void
  SetState_PasteMaskEnabled ([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_PasteMaskManualEnabled ();
    public new void
  SetState_PasteMaskManualEnabled ([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_PasteMaskUsePercent ();
    public new void
  SetState_PasteMaskUsePercent ([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The paste mask percent is a double, while the expansion values elsewhere are ints. The
    /// per-layer conversion members further down move between those two types.
    /// </summary>
    public new double
  GetState_PasteMaskPercent ();
    public new void
  SetState_PasteMaskPercent ([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_PasteMaskManualUsePercent ();
    public new void
  SetState_PasteMaskManualUsePercent ([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    public new double
  GetState_PasteMaskManualPercent ();
    public new void
  SetState_PasteMaskManualPercent ([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetOperState_IsModifying ();
    public new void
  SetOperState_IsModifying ([MarshalAs(UnmanagedType.I1)] bool argValue);

    public new byte
  GetOperState_SelectionMemoryFlags ();
    public new void
  SetOperState_SelectionMemoryFlags (byte argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetOperState_BackConnectedPrim ();
    public new void
  SetOperState_BackConnectedPrim (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetOperState_ForwardConnectedPrim ();
    public new void
  SetOperState_ForwardConnectedPrim (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue
    );

    /// <summary>
    /// ConnectiveNode and FFPGAPin are, like the other nint members, opaque pointer-sized values
    /// passed through unchanged.
    /// </summary>
    public new nint
  GetOperState_ConnectiveNode ();
    public new void
  SetOperState_ConnectiveNode (nint argValue);

    public new uint
  GetOperState_PreviewColor ();
    public new void
  SetOperState_PreviewColor (uint argValue);

    /// <summary>
    /// Preview opacity is a 4-byte float. It has the same type as the opacity argument of
    /// SetState_Preview.
    /// </summary>
    public new float
  GetOperState_PreviewOpacity ();
    public new void
  SetOperState_PreviewOpacity (float argValue);

    /// <summary>
    /// The group getters for polygon, component, coordinate, dimension and library component all
    /// return IGroupImplementation. The vNet pair sits much further down, after the
    /// VNext/VPrev/VTail members. Its position is part of the layout and must not be moved to join
    /// this group.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetOperState_vPolygon ();
    public new void
  SetOperState_vPolygon (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetOperState_vComponent ();
    public new void
  SetOperState_vComponent (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetOperState_vCoordinate ();
    public new void
  SetOperState_vCoordinate (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetOperState_vDimension ();
    public new void
  SetOperState_vDimension (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetOperState_vLibComponent ();
    public new void
  SetOperState_vLibComponent (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue
    );

    public new nint
  GetOperState_FFPGAPin ();
    public new void
  SetOperState_FFPGAPin (nint argValue);

    public new int
  GetOperState_SubPolyIndex ();
    public new void
  SetOperState_SubPolyIndex (int argValue);

    /// <summary>
    /// The deletion, touch and creation timestamps are unsigned 32-bit values from 0 through
    /// 4294967295, so they can never be negative.
    /// </summary>
    public new uint
  GetOperState_DeletionTimestamp ();
    public new void
  SetOperState_DeletionTimestamp (uint argValue);

    public new uint
  GetOperState_TouchTimestamp ();
    public new void
  SetOperState_TouchTimestamp (uint argValue);

    /// <summary>
    /// The violations collection is exchanged as a container interface pointer. Because only the
    /// pointer crosses, the caller and the implementation refer to the same container object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new AbstractContainer_intf.IContainerImplementation
  GetOperState_Violations ();
    public new void
  SetOperState_Violations (
        [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new RT_PCB.IPCB_SharedUnion
  GetOperState_vSharedUnion ();
    public new void
  SetOperState_vSharedUnion (
        [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetOperState_SharedUnionOwner ();
    public new void
  SetOperState_SharedUnionOwner (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue
    );

    /// <summary>
    /// The VNext, VPrev and VTail getters come first, then GetProperty_3DData, and only then their
    /// three setters. That interleaving is part of the slot order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetProperty_VNext ();

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetProperty_VPrev ();

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetProperty_VTail ();

    [return: MarshalAs(UnmanagedType.Interface)]
    public new AdditionalPrimitive3DInformation_intf.I3DDataImplementation
  GetProperty_3DData ();
    public new void
  SetProperty_VNext (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue
    );
    public new void
  SetProperty_VPrev (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue
    );
    public new void
  SetProperty_VTail (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue
    );

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetOperState_vNet ();
    public new void
  SetOperState_vNet (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue
    );

    /// <summary>
    /// The union index is a signed int. It is set separately from the shared-union object and its
    /// owner above.
    /// </summary>
    public new int
  GetOperState_UnionIndex ();
    public new void
  SetOperState_UnionIndex (int argValue);

    public new uint
  GetOperState_CreationTimestamp ();
    public new void
  SetOperState_CreationTimestamp (uint argValue);

    public new TKeepoutRestrictionsSet
  GetProperty_KeepoutRestrictions ();
    public new void
  SetProperty_KeepoutRestrictions ([In] TKeepoutRestrictionsSet argValue);

    /// <summary>
    /// Returns a bool of its own and has no setter in this interface. The restriction set is read
    /// and written through the KeepoutRestrictions pair above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  Get_KeepoutEnabled ();

    /// <summary>
    /// Expression results are keyed by an int index. The Get below returns a bool and also hands
    /// back a second bool through out. A managed implementer must assign that out parameter on
    /// every path before returning.
    /// </summary>
    public new void
  ExpressionResults_Set (int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  ExpressionResults_Get (
        int argExpressionIndex,
        [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult
    );
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  ExpressionResults_Clear ();

    public new void
  SwapLayerPairsForCustomMaskLayers ();

    /// <summary>
    /// The custom pad shape export and import both take a parameter list interface pointer. The
    /// caller keeps ownership of the list.
    /// </summary>
    public new void
  Export_ToParameters_CustomPadShape ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Import_FromParameters_CustomPadShape ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    public new void
  Init ([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// BeginModify takes a push-state flag, EndModify takes an opaque pointer-sized event value,
    /// and CancelModify takes a pop-state flag. EndCancelModify combines a finish flag with a pop
    /// flag.
    /// </summary>
    public new void
  BeginModify ([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    public new void
  EndModify ([In] nint argEventData);
    public new void
  CancelModify ([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    public new void
  EndCancelModify (
        [In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
        [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState
    );

    /// <summary>
    /// The Check variants come in a different order from the group above: begin, cancel,
    /// end-or-cancel, then end. Their first parameter is named argIsFinishModify where
    /// EndCancelModify uses argDoFinishModify. COM ignores parameter names and binds by position,
    /// so only the order and types matter.
    /// </summary>
    public new void
  CheckBeginModify ([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    public new void
  CheckCancelModify ([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    public new void
  CheckEndOrCancelModify (
        [In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
        [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState
    );
    public new void
  CheckEndModify ([In] nint argEventData);

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  Replicate_IPrimitiveImplementation (TCopyMode argCopyMode);

    public new TViewableObjectID
  GetState_ViewableObjectID ();

    public new void
  SetState_Default ();

    /// <summary>
    /// Location can be read as a TCoordPointWrapper or as separate x and y ints. Getstate_x and
    /// Setstate_x use a lowercase s. Native callers bind by slot and ignore that, but managed
    /// callers must spell the names exactly as written.
    /// </summary>
    public new TCoordPointWrapper
  GetState_Location ();
    public new int
  Getstate_x ();
    public new int
  Getstate_y ();
    public new void
  SetState_Location ([In] TCoordPointWrapper argLocation);
    public new void
  Setstate_x (int argx);
    public new void
  Setstate_y (int argy);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_StrictHitTest (int argHitX, int argHitY);

    /// <summary>
    /// Returns the count as a signed int.
    /// </summary>
    public new int
  ViolationCount ();
    /// <summary>
    /// Each of these rectangle variants uses the same four ref ints as GetState_BoundingRectangle,
    /// so every corner must be assigned before the call.
    /// </summary>
    public new void
  GetState_BoundingRectangle_ForJumping (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    public new void
  GetState_BoundingRectangleForSelection (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    public new void
  GetState_BoundingRectangleChildren (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    public new void
  GetState_BoundingRectangleForPainting (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    public new void
  GetState_BoundingRectangleWithSolderMask (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Returns a bool in addition to the four ref corners and takes the layer first. Callers should
    /// not assume the corners are updated when the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_BoundingRectangle_OnLayer (
        TV7_LayerWrapper argL,
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY
    );
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_ObjectIDString ();

    /// <summary>
    /// The graphical interface argument is an object marshaled as an IUnknown pointer.
    /// Import_FromUser and Import_FromUser_Execute both return a TChangeScope, while the
    /// pre-process and post-process members return nothing.
    /// </summary>
    public new TChangeScope
  Import_FromUser ([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    public new void
  Import_FromUser_PreProcess ();
    public new TChangeScope
  Import_FromUser_Execute ([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    public new void
  Import_FromUser_PostProcess ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsHidden ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsFreePrimitive ();
    public new void
  RepositionInSpatialTree ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  SetState_XSizeYSize ();
    public new void
  SetState_LayersUsed ();
    /// <summary>
    /// IsRedundent keeps this spelling, and managed callers must use it as written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsRedundent ();
    /// <summary>
    /// The primary-warehouse register and cancel members take no arguments. The spatial-warehouse
    /// pair both take the board as a primitive interface.
    /// </summary>
    public new void
  On_RegisterWithPrimaryWarehouse ();

    public new void
  On_CancelPrimaryWarehouseRegistration ();

    public new void
  On_RegisterWithSpatialWarehouse ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    public new void
  On_CancelSpatialWarehouseRegistration ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The coordinate collection is passed by ref, so the callee can hand back a different
    /// interface pointer than the one the caller supplied. Callers should use the variable's value
    /// after the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  FillCoordinateCollection ([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  FillCoordinateCollectionInRect (
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
        [In] TCoordRectWrapper argRect
    );
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  FillAnchorCoordinateCollection ([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  FillAnchorCoordinateCollectionInRect (
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
        [In] TCoordRectWrapper argRect
    );
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  FillCoordinateCollectionForHotspot ([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The ClosestHotSpot and ClosestAnchor_Coord outputs come back through ref ints, alongside a
    /// bool result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  ClosestHotSpot (int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  ClosestAnchor_Coord (int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

    /// <summary>
    /// ClosestAnchor_Index produces an int anchor index that AnchorIndexToCoord accepts. The index
    /// value is shared between the two members.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  ClosestAnchor_Index (int argLocX, int argLocY, ref int argAnchorIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  AnchorIndexToCoord (int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

    public new void
  HighLight ();
    public new void
  ConnectivelyInValidate ();

    public new void
  HideNetConnects ();
    public new void
  ShowNetConnects ();

    public new void
  HideNetJumpers ();
    public new void
  ShowNetJumpers ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  SetState_FromParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  PrepareForParametricPlacement ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// FreeRotate and the move members take int coordinates. SetState_RotateBy takes its angle as a
    /// double, and SetState_RotateAroundXY takes both ints and a double.
    /// </summary>
    public new void
  FreeRotate (int argx, int argy);

    public new void
  MoveByXY (int argx, int argy);

    public new void
  FastMoveByXY (int argx, int argy);

    public new void
  MoveToXY (int argx, int argy);

    public new void
  SetState_RotateBy (double argRotationAngle);
    /// <summary>
    /// SwapToOtherSide and Mirror share one signature, an int axis and a TMirrorOperation, yet each
    /// keeps a separate slot.
    /// </summary>
    public new void
  SetState_SwapToOtherSide (int argAxis, TMirrorOperation argMirrorOperation);
    public new void
  SetState_Mirror (int argAxis, TMirrorOperation argMirrorOperation);
    public new void
  SetState_SwapLayerPairs ();
    public new void
  SetState_RotateAroundXY (int argx, int argy, double argRotationAngle);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_DragTest (int argPntX, int argPntY);

    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_Identifier ();
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_DescriptorString ();
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_DetailString ();
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_Handle ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  MaskIsDefinedOnLayer ([In] TV7_LayerWrapper argLayer);

    public new void
  ResetIndex ();

    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_ShortDescriptorString ();

    /// <summary>
    /// The import and export members come in families named for versions 3, 4, 6 and 7. Only
    /// Export_ToParameters_Version3 returns a bool, and the version 3 import sits after
    /// RequiredParamterSpace rather than beside the other imports. Both quirks are fixed by slot
    /// order.
    /// </summary>
    public new void
  Import_FromParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Export_ToParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Import_FromParameters_Version4 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Export_ToParameters_Version4 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Import_FromParameters_Version6 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Export_ToParameters_Version6 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Import_FromParameters_Version7 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new void
  Export_ToParameters_Version7 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    public new int
  RequiredParamterSpace ();
    public new void
  Import_FromParameters_Version3 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  Export_ToParameters_Version3 ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The parameter is named argAplyExtendData. It crosses as a one-byte bool, and the method
    /// returns a primitive interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  ApplyPadTransformation ([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    public new void
  RevertPadTransformation ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsRoom ();

    public new TObjectId
  GetState_ObjectIdUseOwner ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_LockedUseOwner ();

    /// <summary>
    /// MaskExpansion and HasMaskExpansion both take the mask layer. The expansion comes back as a
    /// signed int.
    /// </summary>
    public new int
  MaskExpansion (TV7_LayerWrapper argMaskLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  HasMaskExpansion (TV7_LayerWrapper argMaskLayer);
    public new void
  NormalizeComponentRotation ();
    public new void
  RemoveFromGraphicalView ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  HasPasteMaskExpansion ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  HasSolderMaskExpansion ();

    /// <summary>
    /// The touching-primitives container is passed [In]. That covers only the pointer, so the
    /// callee can still change the container's contents. The two bool flags follow it as single
    /// bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetTouchingTracksArcs (
        [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
        [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
        [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks
    );
    public new void
  GetTouchedPadVia (
        [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
        TV7_LayerWrapper argLayer
    );

    public new void
  SetState_Board ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The Calculated getters have no setters in this interface, so their values can only be read
    /// through this contract.
    /// </summary>
    public new int
  GetState_Calculated_RoutingMinWidth ();
    public new TNetTopology
  GetState_Calculated_Topology ();
    public new int
  GetState_Calculated_RoutingViaWidth ();
    public new int
  GetState_Calculated_ReliefConductorWidth ();
    public new int
  GetState_Calculated_ReliefEntries ();
    public new int
  GetState_Calculated_ReliefAirGap ();
    public new int
  GetState_Calculated_PasteMaskExpansion ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetState_Calculated_PasteMaskEnabled ();
    public new int
  GetState_Calculated_SolderMaskExpansion ();
    public new int
  GetState_Calculated_PowerPlaneClearance ();
    public new int
  GetState_Calculated_PowerPlaneReliefExpansion ();
    public new TPlaneConnectStyle
  GetState_Calculated_PowerPlaneConnectStyle ();

    /// <summary>
    /// One member maps a double percentage to an int expansion and the other maps an int back to a
    /// double. A round trip therefore need not return the exact starting percentage.
    /// </summary>
    public new int
  GetState_MaskExpansionFromPercentageOnLayer (TV7_LayerWrapper argLayer, double argMaskPercentage);
    public new double
  GetState_MaskPercentageFromExpansionOnLayer (TV7_LayerWrapper argLayer, int argMaskExpansion);

    /// <summary>
    /// Selection can be set through SetProperty_Selected or through SetSelectedBitField. Both take
    /// a one-byte bool and occupy separate slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetProperty_Selected ();
    public new void
  SetProperty_Selected ([MarshalAs(UnmanagedType.I1)] bool argB);
    public new void
  SetSelectedBitField ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  DisplayOnHiddenLayers ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  PrimUsed ();
    public new void
  SetPrimUsed ([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// The setter that follows DRCError is named SetRealTimeDRCError. Nothing in the interface
    /// links the two beyond their adjacent positions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  DRCError ();
    public new void
  SetRealTimeDRCError ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  MiscFlag1 ();
    public new void
  SetMiscFlag1 ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  MiscFlag2 ();
    public new void
  SetMiscFlag2 ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  MiscFlag3 ();
    public new void
  SetMiscFlag3 ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  EnableDraw ();
    public new void
  SetEnableDraw ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  Moveable ();
    public new void
  SetMoveable ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetUserRouted ();
    public new void
  SetUserRouted ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  TearDrop ();
    public new void
  SetTearDrop ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsTenting ();
    public new void
  SetIsTenting ([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Tenting, paste, test-point and assembly test-point flags are declared in top-then-bottom
    /// pairs, and each getter is followed by its setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsTenting_Top ();
    public new void
  SetIsTenting_Top ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsTenting_Bottom ();
    public new void
  SetIsTenting_Bottom ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsPasteEnabled_Top ();
    public new void
  SetIsPasteEnabled_Top ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsPasteEnabled_Bottom ();
    public new void
  SetIsPasteEnabled_Bottom ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsTestPoint_Top ();
    public new void
  SetIsTestPoint_Top ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsTestPoint_Bottom ();
    public new void
  SetIsTestPoint_Bottom ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsAssyTestPoint_Top ();
    public new void
  SetIsAssyTestPoint_Top ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsAssyTestPoint_Bottom ();
    public new void
  SetIsAssyTestPoint_Bottom ([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// IsGroup and IsSmartUnion have no setters here, while IsKeepout does.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsGroup ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsKeepout ();
    public new void
  SetIsKeepout ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsSmartUnion ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  AllowGlobalEdit ();
    public new void
  SetAllowGlobalEdit ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  PolygonOutline ();
    public new void
  SetPolygonOutline ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  TempLocked ();
    public new void
  SetTempLocked ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InBoard ();
    public new void
  SetInBoard ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InPolygon ();
    public new void
  SetInPolygon ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InComponent ();
    public new void
  SetInComponent ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InNet ();
    public new void
  SetInNet ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InCoordinate ();
    public new void
  SetInCoordinate ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InDimension ();
    public new void
  SetInDimension ([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InPolygonUnshelving ();
    public new void
  SetInPolygonUnshelving ([MarshalAs(UnmanagedType.I1)] bool argB);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsElectricalPrim ();

    /// <summary>
    /// Takes a TAdvPCBFileFormatVersion and returns a single-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsSaveable (TAdvPCBFileFormatVersion argRequiredVersion);

    public new uint
  GetHighLightColor ();

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetLogicalNet ();
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetLogicalComponent ();
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IGroupImplementation
  GetLogicalPolygon ();
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetLogicalDifferentialPair ();

    /// <summary>
    /// The board origin is returned as two separate signed ints, X then Y.
    /// </summary>
    public new int
  GetBoardOriginX ();
    public new int
  GetBoardOriginY ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  DrawUsingViolationColor ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  HandleNeeded ();
    /// <summary>
    /// HandleNeeded, CreateHandle and DestroyHandle sit in three consecutive slots. The two handle
    /// members take no arguments.
    /// </summary>
    public new void
  CreateHandle ();
    public new void
  DestroyHandle ();

    public new void
  ResetUniqueIds ();
    public new void
  ResetGuids ();
    /// <summary>
    /// The native side must expect eight arguments in exactly this order: a one-byte bool, a uint32
    /// color, a float opacity, two int32 values, then three floats. Reordering or retyping any of
    /// them misreads every argument after it.
    /// </summary>
    public new void
  SetState_Preview (
        [MarshalAs(UnmanagedType.I1)] bool argEnable,
        uint argColor,
        float argOpacity,
        int argZ,
        int argHeight,
        float argSX,
        float argSY,
        float argSZ
    );
    /// <summary>
    /// The net list is a caller-owned container passed [In]. As with the other containers, its
    /// contents remain changeable through the pointer.
    /// </summary>
    public new void
  GatherConnectedNets ([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

    public new void
  SwapAssemblyTestPoint ();
    public new void
  SwapFabricationTestPoint ();
    public new void
  SwapTenting ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsEqualTo ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  HasOwnPropertiesDialog ();
    [return: MarshalAs(UnmanagedType.Interface)]
    public new RT_PCB.IPCB_LayerSet
  GetForbiddenLayers ();
    public new TV7_LayerWrapper
  DefaultLayerForPlacement ();

    /// <summary>
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board last,
    /// and both return a bool. TryReplaceLayerByLayer takes the board first and the map second, and
    /// returns nothing. Arguments are bound by position, so that difference matters to native
    /// callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  TryReplaceLayerByKind (
        [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
        TMechanicalLayerKind argKind,
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard
    );
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  TryReplaceLayerByKindMap (
        [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard
    );
    public new void
  TryReplaceLayerByLayer (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
        [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap
    );

    public new void
  SwitchOnManualExpansionMode (TV7_LayerWrapper argLayer);
    /// <summary>
    /// Returns the geometric data-model interface. This is separate from GetProperty_DMPrimitive,
    /// which returns IPCBDM_Primitive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive
  DMGeometricPrimitive ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  InKeepoutRestriction (TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    public new void
  ApplyPadSpecificProperties ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsSplitPlaneRegion ();
    public new void SetKeepoutIfPrimOnKeepOutLayer();

    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  HelpObjectIDStrings ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsData3DDefined ();

    public new void
  NewSharedUnion ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  NeedsToProcessSharedUnion ();

    /// <summary>
    /// Receives an IProcPrimitive pointer supplied by the caller.
    /// </summary>
    public new void
  ExpandPrimitive ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

    public new void
  HandleBeforeClear ();
    public new void
  HandleClear ();

    /// <summary>
    /// The rule is exchanged as a general primitive interface. GetRuleKind returns a TRuleKind
    /// value instead of a pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetRule ();
    public new void
  SetRule ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
    public new TRuleKind GetRuleKind();

    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetProperty_Name ();
    public new void
  SetProperty_Name ([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    public new void DoCrossProbe();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool IsCustomDrawViolation();

    /// <summary>
    /// Takes a highlight manager and a masking flag. It is a separate slot from the parameterless
    /// HighLight and DoHighlight members.
    /// </summary>
    public new void Highlight_IAbstractViolationImplementation(
        [In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
        [In, MarshalAs(UnmanagedType.I1)] bool argMasking
    );

    public new void MakeViolationLayerCurrent();

    /// <summary>
    /// The rule set is passed by reference, so it crosses as a pointer rather than a copy. [In]
    /// marks the marshaling as inbound only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool IsForRuleKind(TRuleKind argRuleKind);

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetOriginalPrimitive ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

    public new void
  ClearAndRemoveLinkFromRelatedPrimitive ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    public new void
  UnlinkPrimitive ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    public new void
  LinkToPrimitive ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    public new void
  FillHighlightParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// A third initialisation entry point, besides the two InitAfterCreation overloads and Init. It
    /// takes the rule, then the first primitive, then the second. A native caller that swaps them
    /// is not caught, because binding is by position.
    /// </summary>
    public new void
  InitAfterCreation_IViolationImplementation (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2
    );

    /// <summary>
    /// GetPrimitive1/2, GetState_Primitive1/2 and ReplacePrimitive1/2 form three separate families
    /// over two primitives. The interface does not state how they relate.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetPrimitive1 ();
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetPrimitive2 ();
    public new void
  SetPrimitive1 ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
    public new void
  SetPrimitive2 ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

    public new TCoordRectWrapper
  GetCustomRect ();

    [return: MarshalAs(UnmanagedType.Interface)]
    public new AbstractContainer_intf.IContainerImplementation
  GetInvolvedPrims ();
    public new void
  SetCustomRect ([In] TCoordRectWrapper argValue);
    /// <summary>
    /// The waiveable and waived states have no setters here. The waiver details are written only
    /// through SetWaivedInfo.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetIsWaiveable ();
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  GetIsWaived ();
    public new uint
  GetViolationColor ();

    [return: MarshalAs(UnmanagedType.Interface)]
    public new RT_PCB.IPCB_WaivedViolationInfo
  GetWaivedInfo ();
    public new void
  SetWaivedInfo (
        [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo
    );

    public new void
  SetState_Description ([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_Description ();

    /// <summary>
    /// Two int sub-polygon indexes with their own setters. They are separate from
    /// GetOperState_SubPolyIndex above.
    /// </summary>
    public new int
  GetSubPolyIndex1 ();
    public new int
  GetSubPolyIndex2 ();
    public new void
  SetSubPolyIndex1 (int argValue);
    public new void
  SetSubPolyIndex2 (int argValue);

    public new void
  Init_IViolationImplementation ();

    public new void
  UpdateDisplayForAssociatedPrimitives ();

    public new void
  UpdateDisplayForAssociatedPrimitivesWithParams (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1,
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2
    );

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsViolationUnary ();

    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetState_SpecificDetailsString ();

    public new void
  DoHighlight ();
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetPrimitiveDescription (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive
    );
    [return: MarshalAs(UnmanagedType.BStr)]
    public new string
  GetPrimitiveKindDescription (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive
    );

    public new void
  RemovePrimitiveFromViolation ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetState_Primitive1 ();
    [return: MarshalAs(UnmanagedType.Interface)]
    public new Datalib0_intf.IPrimitiveImplementation
  GetState_Primitive2 ();

    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsValid ();
    /// <summary>
    /// Accepts the base violation interface, so any object that exposes that base can be compared,
    /// not only this derived interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsTheSameViolation (
        [In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation
    );

    public new void
  ReplacePrimitive1 (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive
    );
    public new void
  ReplacePrimitive2 (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive
    );

    /// <summary>
    /// AddInvolvedPrimitive takes one primitive pointer. GetInvolvedPrims above returns the
    /// collection as a container interface.
    /// </summary>
    public new void
  AddInvolvedPrimitive ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    /// <summary>
    /// This is the last declared member and therefore the highest vtable slot. Adding new members
    /// after it is the only change that keeps every earlier slot number, and with it every existing
    /// native caller, intact.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public new bool
  IsDirectlyConnectedPrimitive (
        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive
    );
}
