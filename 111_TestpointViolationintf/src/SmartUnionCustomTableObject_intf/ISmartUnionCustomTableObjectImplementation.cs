/*
 * Declares a COM-visible, IUnknown-based interface that exposes one PCB object to native code. The
 * object acts as a rectangular, keepout-capable primitive that holds a container of other
 * primitives, text, lines, arcs and a columns object. Callers work with it through raw wrapper
 * pointers, saved-state calls, begin, end and cancel modify calls, geometry queries that fill four
 * coordinates by reference, and versioned import and export to parameter lists. No behavior lives
 * here: each method is a fixed vtable slot, and its position, parameter widths and marshaling
 * attributes must match the native side exactly. The interface enforces no call order; any pairing
 * of calls is left to the implementation.
 */
using System;
using System.Runtime.InteropServices;
using AbstractContainer_intf;
using Arcobj_intf;
using Coordinates_intf;
using Datalib0_intf;
using RT_PCB;
using SmartUnionCustomTableColumns_intf;
using SmartUnionCustomTableObject_intf;
using SmartUnionObject_intf;
using TSelectedObjectsClass_intf;
using Trackobj_intf;
using Textobj_intf;

namespace SmartUnionCustomTableObject_intf
{
    /// <summary>
    /// The attributes export the interface to COM with a fixed IID and an IUnknown-only vtable,
    /// with no IDispatch, so native callers bind by slot position and not by name. Renaming a
    /// method leaves them unaffected, but reordering, inserting or removing one breaks them. For
    /// such an interface the runtime builds the COM vtable only from the members declared in this
    /// body, starting after the three IUnknown slots. The base list therefore gives managed type
    /// compatibility but adds no slots. Changing the Guid makes QueryInterface for the old IID
    /// fail.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("fc88bb13-0f44-522b-95d0-6ef3ce9daac8")]
    public interface ISmartUnionCustomTableObjectImplementation : SmartUnionObject_intf.ISmartUnionObjectImplementation, RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Slot 3, the first after QueryInterface, AddRef and Release; counting on in declaration
        /// order gives each later slot, so the two InitAfterCreation overloads land in slots 19 and
        /// 20. The IntPtr is a bare pointer-sized value, 4 bytes in a 32-bit process and 8 in a
        /// 64-bit one, that the marshaler neither converts nor reference counts.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// Takes the same kind of raw pointer the getter above returns; IntPtr carries no
        /// ownership, so any lifetime rule for the pointed-to wrapper is agreed between the two
        /// sides, not enforced by marshaling.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// An object marked UnmanagedType.Interface crosses as a plain IUnknown pointer, so the
        /// native side gets no more specific interface and must QueryInterface for one; on the
        /// managed side a returned pointer is wrapped in a runtime callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] makes this pointer flow only toward the callee; by COM convention the caller keeps
        /// its own reference, and a native implementation that stores the object past the call has
        /// to AddRef it.
        /// </summary>
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag crosses as a single byte. Without I1, a bool in a COM signature defaults to a
        /// two-byte VARIANT_BOOL, which would no longer match the one-byte type the native side
        /// reads. The marshaler sends false as 0 and true as 1.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] System.Boolean argDestroyNativeWrapper);
        /// <summary>
        /// Returns the base contained-object interface, not this derived one, so a caller that
        /// needs the members declared here has to QueryInterface the result for this IID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is exchanged as an opaque IntPtr in both directions; nothing
        /// validates it, so a zero value simply passes through as a null pointer.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        /// <summary>
        /// The copy-mode enum is passed by value as its underlying integer. By COM convention the
        /// returned interface reference belongs to the caller; in managed code the runtime wrapper
        /// releases it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Writes into a target the caller supplies and keeps ownership of, whereas Replicate above
        /// hands back a new reference; both take the same copy-mode enum.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// These four state calls take no object and return nothing, so any saved state lives
        /// inside the implementation; only PushState receives a copy mode, the same enum Replicate
        /// and CopyTo take.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each ref Int32 crosses as a pointer the callee can write through, so a C# caller must
        /// pass four assigned variables, for example all set to 0, and reads the rectangle from
        /// them after the call. The next slot returns a TCoordRectWrapper by value instead of using
        /// four references.
        /// </summary>
        void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// COM has no overloading, so native callers tell these two apart only by slot: 19 for this
        /// parameterless form and 20 for the next. Swapping the two lines swaps which body each
        /// native call reaches. A type library export renames the second to InitAfterCreation_2.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as the 16-byte GUID structure, so no string formatting
        /// happens in either direction.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters differ in width: 16 bits, then 8, then 16, matching the
        /// getters further down that return UInt16, Byte and UInt16. A mask of 0x1FF fits the first
        /// and third, but not the byte-sized second, whose largest value is 0xFF.
        /// </summary>
        void SetBitField1(System.UInt16 argMask);
        void SetBitField2(System.Byte argMask);
        void SetBitField3(System.UInt16 argMask);
        /// <summary>
        /// The memory index is a plain signed Int32 with no range check in the signature; any limit
        /// on it belongs to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// Boolean properties from here on come as a getter whose result is marked I1 and a setter
        /// whose argument is marked I1; the attribute must stay on both, or the two slots would
        /// disagree on the size of the same value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// WasInBoard has a getter only; no setter slot exists, so native code cannot change it
        /// through this vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_InBackground();
        void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions, so what is
        /// exchanged is a reference to a map object, not its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The prefixes are mixed: BitField1 is read through GetBitField1, while the other two use
        /// GetState_. The names matter only to managed callers, since native callers bind by slot.
        /// </summary>
        System.UInt16 GetBitField1();
        System.Byte GetState_BitField2();
        System.UInt16 GetState_BitField3();
        /// <summary>
        /// IndexForSave is signed 32-bit, while vIndex and vTag below are unsigned 16-bit and hold
        /// 0 to 65535. A managed caller holding 70000 must cast it, and in an unchecked context the
        /// cast wraps to 4464.
        /// </summary>
        System.Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is read-only here, an unsigned 32-bit number up to 4294967295; the string
        /// UniqueID further down is a separate pair of slots that does have a setter.
        /// </summary>
        System.UInt32 GetState_LocalUniqueID();
        System.UInt16 GetState_vIndex();
        System.UInt16 GetState_vTag();
        void SetState_IndexForSave([In] System.Int32 argValue);
        void SetState_vIndex([In] System.UInt16 argValue);
        void SetState_vTag([In] System.UInt16 argValue);
        void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The Direct paste and solder mask members are separate slots from the same-named members
        /// without the suffix declared below. Both sets use an expansion-mode enum and Int32
        /// amounts, and the signatures do not say how the two sets relate.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        System.Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        System.Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);
        /// <summary>
        /// The data-model primitive returned here has the same interface type that the second
        /// InitAfterCreation overload and Init accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        System.Int32 GetState_PasteMaskExpansion();
        System.Int32 GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        System.Int32 GetState_SolderMaskExpansion();
        System.Int32 GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters omit the [In] that the Direct setters above carry; for a value type passed
        /// by value the attribute changes nothing, so both forms marshal alike.
        /// </summary>
        void SetState_PasteMaskExpansion(System.Int32 argValue);
        void SetState_PasteMaskManualExpansion(System.Int32 argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(System.Int32 argValue);
        void SetState_SolderMaskManualExpansion(System.Int32 argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Seven Enabled getters, the plain one, Direct and five v-suffixed variants, are followed
        /// by seven setters in the same order. The getters and setters form two separate blocks of
        /// slots, so a variant added at the end of the getters would shift every setter after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean Get_DynamicDraw();
        void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// UniqueID crosses as a BSTR. The callee allocates the returned string, and the marshaler
        /// copies it into a managed string and frees it. A null string given to the setter reaches
        /// native code as a null BSTR rather than an allocated empty one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetProperty_UniqueID();
        void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] System.String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean Get_DrawAsPreview();
        void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// Propagation delay is an 8-byte double copied without conversion; the signature fixes no
        /// unit for it.
        /// </summary>
        System.Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] System.Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Object IDs and the layer wrappers below are value types passed by value, so the callee
        /// works on a copy, and changing it inside the call does not alter the caller's variable.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetIsModified();
        /// <summary>
        /// The DRC error colour is an unsigned 32-bit value, the same type as the highlight and
        /// preview colours later on, so one colour variable fits all three.
        /// </summary>
        System.UInt32 GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The percentage is a double and the use-percent switch a separate one-byte bool, so
        /// setting one does not, at the interface level, set the other.
        /// </summary>
        System.Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] System.Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        System.Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] System.Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// Selection memory flags fit in one byte, 0 to 255, which gives room for eight single-bit
        /// flags; how those bits relate to the Int32 index of InSelectionMemory is left to the
        /// implementation.
        /// </summary>
        System.Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(System.Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node, like the FPGA pin pointer below, is a raw IntPtr with no reference
        /// counting, so a stored value stays valid only as long as the native object it points to.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        /// <summary>
        /// Preview colour and opacity use the same types, UInt32 and float, that SetState_Preview
        /// takes for argColor and argOpacity. float is C#'s alias of System.Single, so the two
        /// spellings marshal the same 4-byte IEEE value.
        /// </summary>
        System.UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(System.UInt32 argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Five group pointers follow in fixed order: polygon, component, coordinate, dimension and
        /// library component. The vNet group pair sits much later, so moving it up beside these
        /// would renumber every slot in between.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        System.Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(System.Int32 argValue);
        /// <summary>
        /// The timestamps are unsigned 32-bit counters here and at CreationTimestamp below; in
        /// unchecked arithmetic 4294967295 + 1 wraps to 0, and negative values cannot cross.
        /// </summary>
        System.UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(System.UInt32 argValue);
        System.UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(System.UInt32 argValue);
        /// <summary>
        /// Violations come back as a generic container interface; ViolationCount later returns a
        /// separate Int32 and takes no container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared-union getter returns an RT_PCB interface, while the owner pair right after
        /// uses the primitive interface; NewSharedUnion and NeedsToProcessSharedUnion later take
        /// neither as an argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three V getters come first, then the 3D data getter, then the three setters. That
        /// interleaving puts the 3D getter's slot between the two runs, so grouping each setter
        /// with its getter would move it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        System.Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(System.Int32 argValue);
        System.UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(System.UInt32 argValue);
        /// <summary>
        /// The keepout restriction set is passed by value; Get_KeepoutEnabled is a separate
        /// read-only slot with no setter.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean Get_KeepoutEnabled();
        /// <summary>
        /// Expression results are addressed by a signed Int32 index. Set takes the result as a
        /// one-byte bool. Get returns a separate one-byte flag and writes the stored result through
        /// its out parameter, which a C# implementation must assign on every path, even when it
        /// returns false.
        /// </summary>
        void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean ExpressionResults_Get(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out System.Boolean argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Custom pad shape export and import share the IParameterList type with the versioned
        /// parameter members further down, but they occupy their own slots.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify calls take only flags or a raw event pointer. BeginModify and
        /// CheckBeginModify take a push-state flag, CancelModify and CheckCancelModify a pop-state
        /// flag. EndModify and CheckEndModify take an IntPtr of event data that is passed through
        /// uninterpreted, so zero arrives as null. The interface itself does not force these calls
        /// into pairs.
        /// </summary>
        void BeginModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
        void EndModify([In] System.IntPtr argEventData);
        void CancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        /// <summary>
        /// argDoFinishModify comes before argDoPopState; both are one-byte bools, so swapping the
        /// two arguments at a call site compiles silently and reverses their meaning.
        /// </summary>
        void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
        void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        /// <summary>
        /// Same ordering hazard as EndCancelModify: argIsFinishModify first, argDoPopState second,
        /// both one-byte bools.
        /// </summary>
        void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        void CheckEndModify([In] System.IntPtr argEventData);
        /// <summary>
        /// A second replicate slot that returns the primitive interface instead of the
        /// contained-object interface; it takes the same copy-mode enum as Replicate.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location exists both as one point wrapper and as separate x and y Int32 slots; the
        /// lower-case state in Getstate_x and Setstate_x is only a managed name and does not affect
        /// native binding.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        System.Int32 Getstate_x();
        System.Int32 Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(System.Int32 argx);
        void Setstate_y(System.Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
        System.Int32 ViolationCount();
        /// <summary>
        /// These bounding-rectangle variants share the four-ref shape of
        /// GetState_BoundingRectangle; only the OnLayer form adds a by-value layer argument and a
        /// bool result alongside the four outputs.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute both take the graphical interface as a plain
        /// object, which crosses as IUnknown, and both return a change scope; PreProcess and
        /// PostProcess sit on either side of Execute in slot order and take nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree takes and returns nothing, so it works only from state the
        /// object already holds.
        /// </summary>
        void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsRedundent();
        /// <summary>
        /// The primary warehouse calls take no argument, while the spatial ones take the board as a
        /// primitive interface; registering and cancelling are separate slots in each case.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by reference to an interface pointer, so the callee
        /// receives a pointer to the caller's pointer and may replace it; after the call the
        /// caller's variable can refer to a different object. The bool result is separate from that
        /// exchange.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The input location is passed by value, and the found point comes back through two ref
        /// Int32s beside a bool. ClosestAnchor_Index yields an index instead, and
        /// AnchorIndexToCoord takes such an index as input.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both parameter-driven calls report through a one-byte bool and take the same
        /// parameter-list interface as the import and export members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Moves and rotations use Int32 coordinates and double angles. MoveByXY, FastMoveByXY and
        /// MoveToXY share one signature, so a call aimed at the wrong one still compiles, and only
        /// the slot it reaches decides what happens.
        /// </summary>
        void FreeRotate(System.Int32 argx, System.Int32 argy);
        void MoveByXY(System.Int32 argx, System.Int32 argy);
        void FastMoveByXY(System.Int32 argx, System.Int32 argy);
        void MoveToXY(System.Int32 argx, System.Int32 argy);
        void SetState_RotateBy(System.Double argRotationAngle);
        /// <summary>
        /// Swap-to-other-side and mirror take the axis as a plain Int32 beside a mirror-operation
        /// enum; nothing in the type narrows the axis to particular values.
        /// </summary>
        void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
        /// <summary>
        /// The descriptive strings come back as BSTRs that the callee allocates and the marshaler
        /// frees after copying them into managed strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come in plain, version 4, 6 and 7 pairs, then
        /// RequiredParamterSpace, then the version 3 pair. Only the version 3 export returns a
        /// bool; the other exports return nothing.
        /// </summary>
        void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        System.Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive interface and takes a one-byte flag;
        /// RevertPadTransformation takes nothing and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] System.Boolean argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsRoom();
        /// <summary>
        /// Both UseOwner getters are read-only; the object ID comes back as the same by-value
        /// TObjectId that GetInstance_ObjectID returns.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion and HasMaskExpansion take the mask layer by value. The expansion is a
        /// signed Int32, so negative amounts can cross the interface; the paste and solder Has
        /// checks after them take no layer.
        /// </summary>
        System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean HasSolderMaskExpansion();
        /// <summary>
        /// Fills a caller-supplied container rather than returning one; the two flags after it are
        /// one-byte bools in the order is-last-state, then treat-vias-as-tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argTreatViasAsTracks);
        void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters are read-only, with no setter slot in this interface. Most return
        /// Int32 amounts; a topology enum, one bool and a plane connect style enum are among them.
        /// </summary>
        System.Int32 GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        System.Int32 GetState_Calculated_RoutingViaWidth();
        System.Int32 GetState_Calculated_ReliefConductorWidth();
        System.Int32 GetState_Calculated_ReliefEntries();
        System.Int32 GetState_Calculated_ReliefAirGap();
        System.Int32 GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_Calculated_PasteMaskEnabled();
        System.Int32 GetState_Calculated_SolderMaskExpansion();
        System.Int32 GetState_Calculated_PowerPlaneClearance();
        System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two map between a double percentage and an Int32 expansion on a given layer.
        /// Because the Int32 side cannot hold every double, converting a percentage to an expansion
        /// and back can give a different value.
        /// </summary>
        System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);
        System.Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean DisplayOnHiddenLayers();
        /// <summary>
        /// Each flag from PrimUsed to TearDrop is a getter followed by a setter taking argB;
        /// DRCError pairs with SetRealTimeDRCError, the one setter in this run whose name differs
        /// from its getter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        /// <summary>
        /// Tenting, paste and both kinds of test point come as separate top and bottom flags, eight
        /// suffixed bool pairs, with tenting also having an unsuffixed pair; the Swap members later
        /// take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        /// <summary>
        /// IsGroup and IsSmartUnion are getters with no setter here, while IsKeepout has
        /// SetIsKeepout between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        /// <summary>
        /// InBoard through InPolygonUnshelving each pair a bool getter with a setter; SetInBoard is
        /// a separate slot from the read-only WasInBoard getter declared earlier.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsElectricalPrim();
        /// <summary>
        /// The file format version is an enum passed by value, so the caller's variable is
        /// unchanged by the check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        System.UInt32 GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, but the
        /// differential pair comes back as a primitive interface, so the four results are not
        /// interchangeable.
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
        /// Board origin is read as two separate Int32 slots, not as a point wrapper.
        /// </summary>
        System.Int32 GetBoardOriginX();
        System.Int32 GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight values in fixed order: a one-byte enable flag, a UInt32
        /// colour, a Single opacity, Int32 Z and height, then Single argSX, argSY and argSZ.
        /// Several neighbours share a type, so swapping argZ with argHeight or two of the Single
        /// values compiles without complaint.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] System.Boolean argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);
        /// <summary>
        /// Fills the caller-supplied net list container instead of returning one.
        /// </summary>
        void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap report through a bool and take the
        /// map first and the board last. TryReplaceLayerByLayer returns nothing and takes the board
        /// first and the map second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// InKeepoutRestriction tests against a restriction set passed by value, while
        /// IsPrimitiveInKeepoutRestriction later takes another primitive instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsData3DDefined();
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive receives a processing interface to call back into; the pointer is [In],
        /// so an implementation keeping it beyond the call must AddRef it.
        /// </summary>
        void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        void Import_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Both keepout conversions report through a one-byte bool; SetKeepoutPrimDefaultValues
        /// takes the restriction set by value and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean ConvertToKeepoutPrim();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean ConvertKeepoutToPrim();
        void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsPrimitiveInKeepoutRestriction([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The four corner coordinates are Int32 properties with setters, so each lies between
        /// -2147483648 and 2147483647. RectHeight and RectWidth are read-only, while Area and
        /// Rotation are doubles that have setters.
        /// </summary>
        System.Int32 GetProperty_X1();
        void SetProperty_X1([In] System.Int32 argValue);
        System.Int32 GetProperty_X2();
        void SetProperty_X2([In] System.Int32 argValue);
        System.Int32 GetProperty_Y1();
        void SetProperty_Y1([In] System.Int32 argValue);
        System.Int32 GetProperty_Y2();
        void SetProperty_Y2([In] System.Int32 argValue);
        System.Double GetProperty_Area();
        void SetProperty_Area([In] System.Double argValue);
        System.Double GetProperty_Rotation();
        void SetProperty_Rotation([In] System.Double argValue);
        System.Int32 GetProperty_RectHeight();
        System.Int32 GetProperty_RectWidth();
        /// <summary>
        /// SetState_NativeRectangle takes its corners by value, while GetState_NativeRectangle
        /// returns them through ref, so only the getter can change the caller's variables.
        /// </summary>
        void SetState_NativeRectangle(System.Int32 argLowX, System.Int32 argLowY, System.Int32 argHighX, System.Int32 argHighY);
        void GetState_NativeRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        /// <summary>
        /// The union type and size are read and written as an enum and a point wrapper by value.
        /// </summary>
        RT_PCB.TSmartUnionObjectType GetProperty_UnionType();
        void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);
        RT_PCB.TCoordPointWrapper GetProperty_Size();
        void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// The member primitives come back as one container interface with no setter slot, so
        /// callers cannot replace the container through this interface and can only act on the one
        /// returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_ShowUnionShape();
        void SetProperty_ShowUnionShape([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// Alignment is read here, but its setter is SetState_Alignment much further down, a
        /// different slot with a different prefix.
        /// </summary>
        RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_ExpansionEnabled();
        void SetProperty_ExpansionEnabled([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// Rotation handle visibility and the middle-handle switch are bool pairs; the handle
        /// offset is a signed Int32 with its own setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_RotationHandleEnabled();
        void SetProperty_RotationHandleEnabled([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_UseMiddleHandles();
        void SetProperty_UseMiddleHandles([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        System.Int32 GetProperty_RotationHandleOffset();
        void SetProperty_RotationHandleOffset([In] System.Int32 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_AutoDeregisterable();
        void SetProperty_AutoDeregisterable([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The placeholder location is a point wrapper pair; MoveByPlaceHolder later takes no
        /// arguments and works from stored state.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();
        void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetProperty_Mirror();
        void SetProperty_Mirror([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// This point-returning RotationCenter and the ref-pair form further down are overloads
        /// with separate slots.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationCenter();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_SharedPrimitives();
        /// <summary>
        /// DoDraw takes the board as a primitive interface, while Invalidate and Refresh take
        /// nothing.
        /// </summary>
        void DoDraw([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void Invalidate();
        void Refresh();
        /// <summary>
        /// AddLine returns the created track interface. Its four Int32 endpoints and width share a
        /// type, so a call with x and y swapped compiles, and argRelative is its only flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation AddLine(System.Int32 argx1, System.Int32 argy1, System.Int32 argx2, System.Int32 argy2, System.Int32 argLineWidth, [MarshalAs(UnmanagedType.I1)] System.Boolean argRelative);
        /// <summary>
        /// AddArc takes centre, radius and width as Int32, and the two angles argngle1 and argngle2
        /// as doubles; the signature fixes no angle unit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation AddArc(System.Int32 argCx, System.Int32 argCy, System.Int32 argRadius, System.Int32 argLineWidth, System.Double argngle1, System.Double argngle2);
        /// <summary>
        /// Three AddText overloads occupy three consecutive slots: a rectangle with an alignment, a
        /// point with explicit text width and height, and a point with a bold flag. The two point
        /// forms pass the text size by ref, so the callee can write the size back into the caller's
        /// TCoordPointWrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText([In] RT_PCB.TCoordRectWrapper argRect, [In] [MarshalAs(UnmanagedType.BStr)] System.String argValue, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(System.Int32 argx1, System.Int32 argy1, [In] [MarshalAs(UnmanagedType.BStr)] System.String argString, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, System.Int32 argTextWidth, System.Int32 argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] System.Boolean argDoNotDraw);
        /// <summary>
        /// argDoNotDraw and argIsBold are adjacent one-byte bools, so transposing them at a call
        /// site compiles and silently swaps their effects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(System.Int32 argx1, System.Int32 argy1, [In] [MarshalAs(UnmanagedType.BStr)] System.String argString, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] System.Boolean argDoNotDraw, [MarshalAs(UnmanagedType.I1)] System.Boolean argIsBold);
        /// <summary>
        /// Both CalculateTextRect overloads return a rectangle by value; the second takes the same
        /// location, string and template that CreateText takes just after it.
        /// </summary>
        RT_PCB.TCoordRectWrapper CalculateTextRect([In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);
        RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation, [In] [MarshalAs(UnmanagedType.BStr)] System.String argText, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In] [MarshalAs(UnmanagedType.BStr)] System.String argValue, [In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
        /// <summary>
        /// Group warehouse registration and cancellation take a single primitive, while board
        /// registration and unregistration take the board; FreePrimitives takes nothing.
        /// </summary>
        void FreePrimitives();
        void RegisterWithGroupWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void CancelGroupWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void RegisterOnBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void UnRegisterFromBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        RT_PCB.TCoordPointWrapper GetState_BasePoint();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();
        /// <summary>
        /// NotifyPrimitiveMove passes two Int32 values before the primitive interface; the
        /// signature does not say whether they are an offset or a destination.
        /// </summary>
        void NotifyPrimitiveMove(System.Int32 argx, System.Int32 argy, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] System.Boolean argLocked);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_PrimitivesLocked();
        /// <summary>
        /// GetState_RotationHandle has three overloads: one returns a point wrapper, and two fill
        /// ref Int32 pairs, the last with a second pair. Each form has its own slot, as does the
        /// ref form of GetState_RotationCenter after them.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationHandle();
        void GetState_RotationHandle(ref System.Int32 argPntX, ref System.Int32 argPntY);
        void GetState_RotationHandle(ref System.Int32 argPntX, ref System.Int32 argPntY, ref System.Int32 argPnt1X, ref System.Int32 argPnt1Y);
        void GetState_RotationCenter(ref System.Int32 argPntX, ref System.Int32 argPntY);
        /// <summary>
        /// FromString takes its input as a BSTR; a null managed string arrives as a null BSTR.
        /// </summary>
        void FromString([In] [MarshalAs(UnmanagedType.BStr)] System.String argStr);
        void UpdateDynamicDrawPrimitives();
        void MoveByPlaceHolder();
        void UpdateBoundingRect();
        /// <summary>
        /// GetState_Valid and GetState_MaxHeight are read-only, while SetState_Alignment is the
        /// setter for the Alignment getter declared earlier.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean GetState_Valid();
        void SetState_Alignment([In] RT_PCB.TSmartUnionAlignmentType argValue);
        System.Int32 GetState_MaxHeight();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsAccessible(RT_PCB.TEditingAction argAction);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsClearAllowedFor([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsRigid();
        /// <summary>
        /// Owns and IsClearAllowedFor each take another primitive and answer with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean Owns([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RebuildAfterLoad();
        /// <summary>
        /// EnumObjects pushes primitives to a caller-supplied callback interface instead of
        /// returning a collection; the callback pointer is [In], so the callee must AddRef it to
        /// keep it past the call.
        /// </summary>
        void EnumObjects([MarshalAs(UnmanagedType.I1)] System.Boolean argAddSmartUnions, [In] [MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);
        void DeleteObjectsFromUnion();
        void CollectObjectsToUnionFromBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean AllowSelectPrimsInUnion();
        /// <summary>
        /// ExplodeToPrimtives takes one flag, argResetUnion, and returns nothing.
        /// </summary>
        void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] System.Boolean argResetUnion);
        /// <summary>
        /// PlaceInSelection has two overloads, one taking the selected-objects interface and one a
        /// group; RemoveFromSelection is declared only for the group type.
        /// </summary>
        void PlaceInSelection([In] [MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);
        void PlaceInSelection([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
        void RemoveFromSelection([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
        /// <summary>
        /// IsPrimitiveValidForUnion and EditingHandlesEnabled answer with one-byte bools and change
        /// nothing through their signatures.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean IsPrimitiveValidForUnion([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        System.Boolean EditingHandlesEnabled();
        /// <summary>
        /// The columns object comes back as its own interface with no setter, so the column set
        /// cannot be replaced through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISmartUnionCustomTableColumnsImplementation GetProperty_Columns();
        /// <summary>
        /// OnResizeFinish is declared before OnResizeStart, so the finish call has the lower slot,
        /// and swapping the two lines would swap the slots native callers reach. Resize takes a
        /// double scale and a base point by value.
        /// </summary>
        void OnResizeFinish();
        void OnResizeStart();
        void Resize(System.Double argScale, [In] RT_PCB.TCoordPointWrapper argBasePnt);
    }
}
