/*
 * Declares a COM-visible interface that lets native and managed code share one object's
 * operations. The operations cover native and managed wrapper handles, saved-state push and pop,
 * many flags, mask expansion settings, connectivity links, bounding rectangles, parameter-list
 * import and export, management of contained primitives, and transfer to the Windows clipboard.
 * Every member carries explicit marshaling so both sides agree on the binary shape: bools travel
 * as one byte, strings as BSTRs, object references as counted interface pointers and raw handles
 * as IntPtr. The interface holds no state of its own; each implementation decides what a call
 * stores. Native callers reach members only by their slot position in declaration order.
 */
namespace ClipBoardObj_intf
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed Guid is the identity native code asks for, so changing it breaks every existing
    /// caller. InterfaceIsIUnknown gives an early-bound vtable with no IDispatch. After the three
    /// IUnknown slots, each member declared below takes the next slot in source order, so
    /// inserting, removing or reordering one shifts every later slot. Members of the four base
    /// interfaces get no slots in this vtable; they are reached only through those interfaces
    /// themselves.
    /// </summary>
    [
        ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
        Guid("554D6A04-5F11-5783-856C-F151B5AFD114")
    ]
    public interface IClipBoardImplementation
        : Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation,
          ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The returned IntPtr is passed through by the marshaler with no conversion or reference
        /// counting. The signature says nothing about who owns or frees what it points to. It is 4
        /// bytes wide in a 32-bit process and 8 bytes in a 64-bit one.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// Like the getter, the argument crosses untouched as a pointer-sized value, unlike the
        /// interface-typed setters further down, whose arguments the marshaler wraps as counted COM
        /// references.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// The return is declared as object but marshaled as UnmanagedType.Interface, which for
        /// System.Object behaves like IUnknown. A native caller therefore receives a bare IUnknown
        /// pointer and must QueryInterface for anything more specific.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The [In] object goes to native code as an IUnknown pointer. A native COM object passed
        /// from the other direction arrives on the managed side wrapped in a runtime callable
        /// wrapper, not as the raw pointer.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 makes the bool a single byte, where 0 is false and any nonzero byte is
        /// true, instead of the default four-byte Win32 BOOL. The same holds for every I1-marked
        /// bool in this interface, so a native declaration using a four-byte BOOL disagrees with
        /// the managed layout.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);


        /// <summary>
        /// The result is typed as the contained-object interface rather than this one, so a caller
        /// that needs clipboard-specific members must cast or QueryInterface it. A null result
        /// crosses as a null interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// This is the same pass-through rule as the wrapper handle: the marshaler neither
        /// validates nor counts the pointer, so IntPtr.Zero reaches the other side unchanged.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// The copy-mode enum crosses as its underlying integer, so native code must use the same
        /// numbering as RT_PCB.TCopyMode. The returned interface comes back as a counted reference
        /// that the receiver owns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target is passed [In] as an existing interface pointer rather than returned, so the
        /// caller must create argP before the call. The same enum as Replicate selects the copy
        /// mode.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// PushState takes a copy mode, but PushSelfOnly, PopState and ClearLastState take no
        /// arguments. Anything those three depend on must therefore come from state the
        /// implementation already holds.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four coordinates are ref, not out, so C# requires each variable to be assigned
        /// before the call, and the callee may both read and overwrite them. The order is low X,
        /// low Y, high X, high Y. All four are plain ints, so a caller that swaps two positions
        /// compiles fine and silently gets the wrong corners.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Returns a rectangle as one wrapper value instead of four ref ints. This and
        /// GetState_BoundingRectangle are separate slots, so changing one signature leaves the
        /// other alone.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();


        /// <summary>
        /// Overloaded with the next declaration. COM has no overloading, so the two occupy
        /// consecutive vtable slots and native callers tell them apart only by position. On
        /// type-library export the later one gets a numeric suffix on its name.
        /// </summary>
        void InitAfterCreation();

        /// <summary>
        /// This overload takes the data-model primitive that Init also accepts further down.
        /// Calling one does not imply the other; they are independent slots.
        /// </summary>
        void InitAfterCreation(
            [In, MarshalAs(UnmanagedType.Interface)]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        /// <summary>
        /// Like the other interface-typed setters, the argument is [In]: the caller keeps its own
        /// reference, and an implementation that wants to hold onto the object must keep its own.
        /// </summary>
        void SetInstance_OwnerBoard(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses by value as a 16-byte GUID structure, both as this return value and
        /// in SetGuid.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field setters take masks of different widths: 16 bits, 8 bits and 16 bits.
        /// A wider value must be narrowed by the caller. For example, in C# converting 0x1FF to
        /// byte needs an explicit cast and, unchecked, keeps only 0xFF, so the ninth bit is lost.
        /// </summary>
        void SetBitField1(UInt16 argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(UInt16 argMask);


        /// <summary>
        /// The memory index is a plain signed int with no declared range. How a negative or
        /// out-of-range index is handled is left to the implementation. The setter pairs the same
        /// index with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// WasInBoard has only a getter; this interface declares no matching setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// This interface-typed pair is separate from the IntPtr-typed GetProperty_LayerKindMap and
        /// SetProperty_LayerKindMap near the end. This pair marshals a counted interface, while
        /// that pair passes a raw pointer-sized value. The signatures do not say whether both refer
        /// to the same data.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)]
                                   RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// The getters mirror the setter widths: GetBitField1 and GetState_BitField3 return UInt16,
        /// and GetState_BitField2 returns byte. Only the first lacks the GetState_ prefix, but each
        /// is its own slot.
        /// </summary>
        UInt16 GetBitField1();

        byte GetState_BitField2();

        UInt16 GetState_BitField3();

        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// This ID is an unsigned 32-bit number, unrelated in type to the BSTR returned by
        /// GetProperty_UniqueID. Values above 2147483647 do not fit an int: unchecked, 0x80000000
        /// cast to int becomes -2147483648.
        /// </summary>
        UInt32 GetState_LocalUniqueID();

        /// <summary>
        /// Both vIndex and vTag are UInt16, so they hold 0 to 65535. Unchecked, 65536 narrowed to
        /// UInt16 becomes 0.
        /// </summary>
        UInt16 GetState_vIndex();

        UInt16 GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] UInt16 argValue);

        void SetState_vTag([In] UInt16 argValue);

        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Mask expansion is exposed twice: by these Direct-suffixed accessors and by the
        /// unsuffixed GetState_ and SetState_ accessors below. They are distinct slots with
        /// identical types, and the interface does not state how the two relate, so a change to one
        /// must be checked against the implementation of the other.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] int argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// The expansion values are signed ints, so negative amounts can be passed. The signature
        /// enforces no range, and the unit is not stated.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();

        /// <summary>
        /// Enabled has seven getters and seven setters: a general one, a Direct one and five
        /// suffixed ones. Each is its own slot. Any rule linking the general value to the others
        /// exists only in the implementation, not in these signatures.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();


        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// A returned BSTR is allocated by the callee and, by COM convention, freed by the caller;
        /// the managed marshaler does this automatically, but native callers must call
        /// SysFreeString themselves. A null string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// For an [In] BSTR argument the marshaler allocates the string for the call and frees it
        /// afterwards, so the callee must copy it if it needs the text later.
        /// </summary>
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Indicates if the object is being drawn as a preview. i.e. Used to show the destination travel
        /// of an interactive net move.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        /// <summary>
        /// Indicates if the object is being drawn as a preview. i.e. Used to show the destination travel
        /// of an interactive net move.
        /// </summary>
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Set the time it takes to travel through this conductor. Used for interactive signal delaying in pcb.
        /// </summary>
        double GetState_PropagationDelay();

        /// <summary>
        /// The delay crosses as an eight-byte double, so fractional values survive the call; the
        /// signature states no unit.
        /// </summary>
        void SetState_PropagationDelay([In] double argValue);

        /// <summary>
        /// IsEmbeddedComponentCavity has only a getter in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// TObjectId crosses as its underlying integer. GetState_ObjectIdUseOwner further down
        /// returns the same type from a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);


        /// <summary>
        /// GetIsModified has only a getter here, separate from the IsModifying pair declared later.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Colors here, in GetOperState_PreviewColor and in GetHighLightColor cross as unsigned
        /// 32-bit values. The signature fixes only their width, not their channel order.
        /// </summary>
        UInt32 GetDRCErrorColor();


        RT_PCB.TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// Percentages are doubles, kept apart from the int expansion values.
        /// GetState_MaskExpansionFromPercentageOnLayer and
        /// GetState_MaskPercentageFromExpansionOnLayer further down each take a layer with one form
        /// and return the other.
        /// </summary>
        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        /// <summary>
        /// This flag pair and the BeginModify family further down are separate slots; nothing in
        /// the signatures ties them together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node and, later, the FFPGAPin value are raw IntPtr values. Unlike the
        /// interface-typed links around them, they get no reference counting on either side.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        UInt32 GetOperState_PreviewColor();

        void SetOperState_PreviewColor(UInt32 argValue);

        /// <summary>
        /// Opacity crosses as a four-byte float. This is single precision, unlike the double
        /// percentages and delay above.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// These group-typed accessors return counted interface references. A null result means no
        /// group and arrives as a null pointer. vNet has the same shape but is declared further
        /// down, so its slot follows the VTail setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)]
                                     Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)]
                                     Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)]
                                        Datalib0_intf.IGroupImplementation argValue);

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The timestamps are unsigned 32-bit and wrap from 4294967295 to 0. Comparing two of them
        /// with a plain less-than after a wrap orders them backwards.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(UInt32 argValue);

        UInt32 GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(UInt32 argValue);

        /// <summary>
        /// The violations container is exchanged as a counted interface. ViolationCount further
        /// down returns an int from a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations(
            [In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)]
                                       RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);


        /// <summary>
        /// VNext, VPrev and VTail have getters and setters, but the 3D-data getter sits between
        /// them and has no setter here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        UInt32 GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(UInt32 argValue);

        /// <summary>
        /// The restriction set type crosses by value. Get_KeepoutEnabled below is a getter with no
        /// setter, and InKeepoutRestriction later takes a set of the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Set and Get address results by the same int index, and no range is declared.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Get yields two bools: the one-byte return and the out argument. Because of the I1
        /// marshaling, the native side writes only a single byte through the out pointer. A managed
        /// implementation must assign argExpressionResult before returning, as C# requires for out.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex,
                                   [MarshalAs(UnmanagedType.I1)] out
                                                                 bool argExpressionResult);

        /// <summary>
        /// Clear also returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad shape has its own export and import pair, separate from the versioned
        /// Import and Export members further down. Both take an [In] parameter-list interface that
        /// the callee works through.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// BeginModify, EndModify, CancelModify and EndCancelModify each have a Check-prefixed
        /// counterpart with identical parameters; EndCancelModify's counterpart is named
        /// CheckEndOrCancelModify. The interface enforces no call order among them, so pairing each
        /// begin with an end or cancel falls to the caller.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPushState);

        /// <summary>
        /// argEventData is an untyped pointer that crosses unchanged. Its layout must be agreed
        /// outside this interface, and IntPtr.Zero reaches the callee as is.
        /// </summary>
        void EndModify([In]IntPtr argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In]IntPtr argEventData);


        /// <summary>
        /// This takes the same copy mode as Replicate but returns the primitive interface instead
        /// of the contained-object one, in a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location can be reached as one wrapper value or as separate x and y ints. The lower-case
        /// s in Getstate_x and Setstate_x is part of the name that C# callers must match.
        /// GetProperty_x and SetProperty_x near the end are further, separate slots.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In]RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit point is passed as two plain ints, and the answer comes back as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();


        /// <summary>
        /// These rectangle variants share the ref-int convention of GetState_BoundingRectangle: all
        /// four variables must be assigned before the call, and they come back in low X, low Y,
        /// high X, high Y order.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Only this variant also returns a bool, alongside the four ref coordinates for the given
        /// layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface is passed as a plain object, which native code sees as IUnknown,
        /// and the result is a change-scope enum. Of the three related slots below, only Execute
        /// takes the same object and returns a scope; PreProcess and PostProcess take nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        /// <summary>
        /// This returns a one-byte bool. FastSetState_XSizeYSize further down has the same shape in
        /// its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// Primary registration takes no argument, while spatial registration takes the board as a
        /// primitive interface. Each registration slot has a cancelling counterpart with identical
        /// parameters.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// argCoordinates is ref, so the callee may replace the caller's reference with a different
        /// object or with null. The marshaler releases the old reference and hands back the new
        /// one, so the caller must reread the variable after the call. The same applies to the
        /// other Fill members below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]             ref
                                                             Coordinates_intf.
                                                             ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// This variant adds an [In] rectangle wrapper that the callee reads but cannot hand back
        /// changed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]             ref
                                                             Coordinates_intf.
                                                             ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]             ref
                                                             Coordinates_intf.
                                                             ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]             ref
                                                             Coordinates_intf.
                                                             ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
            [MarshalAs(UnmanagedType.Interface)]             ref
                                                             Coordinates_intf.
                                                             ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The query point goes in by value, and the result comes back through ref ints that must
        /// be assigned before the call. The bool return is separate from those outputs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// This variant returns the anchor as an index through a ref int. AnchorIndexToCoord below
        /// maps an index back to coordinates using the same ref pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// Both parameter-list calls take an [In] interface and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList
                                         argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList
                                               argParameters);

        /// <summary>
        /// The moves and the free rotate take plain int pairs. SetState_RotateBy and
        /// SetState_RotateAroundXY take the angle as a double, and the signature does not fix
        /// whether it is in degrees or radians.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SwapToOtherSide and Mirror share the same shape: an int axis followed by a
        /// mirror-operation enum that crosses as its underlying integer.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// These descriptor strings are returned as BSTRs that the caller frees. GetState_Handle
        /// returns a string here, while GetProperty_Handle near the end returns an IntPtr from a
        /// different slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Import and Export pairs exist unversioned and for versions 4, 6 and 7. Version 3 has
        /// only an import at the same shape, and its export alone among them returns a one-byte
        /// bool. RequiredParamterSpace sits between them and returns an int.
        /// </summary>
        void Import_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        int RequiredParamterSpace();

        void Import_FromParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation returns a primitive interface, while RevertPadTransformation
        /// takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for one layer, and HasMaskExpansion answers with a one-byte
        /// bool for the same layer type.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// The container is [In], but because it is an interface pointer the callee can still add
        /// to the caller's object. [In] only stops a replacement reference from being copied back.
        /// The two trailing bools are one byte each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
            [In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
            [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        /// <summary>
        /// The container and the layer are passed [In]. Nothing is returned, so any findings can
        /// only be made visible through the container object.
        /// </summary>
        void GetTouchedPadVia(
            [In, MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board(
            [In, MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The calculated values are read-only here: ints for widths, gaps, entries and expansions,
        /// one bool, and two enums that cross as their underlying integers.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();

        RT_PCB.TNetTopology GetState_Calculated_Topology();

        int GetState_Calculated_RoutingViaWidth();

        int GetState_Calculated_ReliefConductorWidth();

        int GetState_Calculated_ReliefEntries();

        int GetState_Calculated_ReliefAirGap();

        int GetState_Calculated_PasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();

        int GetState_Calculated_SolderMaskExpansion();

        int GetState_Calculated_PowerPlaneClearance();

        int GetState_Calculated_PowerPlaneReliefExpansion();

        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        int GetState_MaskExpansionFromPercentageOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer,
            int argMaskExpansion);

        /// <summary>
        /// The selection state has one getter and two setters, SetProperty_Selected and
        /// SetSelectedBitField, with identical bool parameters in separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        void SetRealTimeDRCError(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// MiscFlag1 to MiscFlag3 are three independent getter and setter pairs with one-byte
        /// bools. The interface gives them no other meaning.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();

        void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        void SetTearDrop(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Tenting has a general pair plus Top and Bottom pairs. SwapTenting near the end takes no
        /// argument, and the signatures do not relate the general pair to the sided ones.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        void SetIsTenting(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        void SetIsTenting_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();

        void SetIsPasteEnabled_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();

        void SetIsPasteEnabled_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The fabrication and assembly test-point flags each have Top and Bottom pairs.
        /// SwapFabricationTestPoint and SwapAssemblyTestPoint near the end take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();

        void SetIsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();

        void SetIsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();

        void SetIsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();

        void SetIsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// IsGroup and IsSmartUnion have getters with no setters in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();

        void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();

        void SetAllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        void SetPolygonOutline(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        void SetTempLocked(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();

        void SetInBoard(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();

        void SetInPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();

        void SetInComponent(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();

        void SetInNet(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();

        void SetInCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();

        void SetInDimension(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();

        void SetInPolygonUnshelving(
            [MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        /// <summary>
        /// The required file-format version crosses as its underlying integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        UInt32 GetHighLightColor();

        /// <summary>
        /// Three of these logical lookups return the group interface, but the differential-pair
        /// lookup returns the primitive interface instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle take no arguments. GetProperty_Handle
        /// exposes an IntPtr from a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        // this is a temporary, hacky function inserted to get
        // previews of primitives from netmove working.
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            UInt32      argColor,
            float       argOpacity,
            int argZ,
            int argHeight,
            float       argSX,
            float       argSY,
            float       argSZ);

        // this function can be used to optimized gathering nets in a board or clipboard
        // set PrimUsed for all primitives added to the argNetList to CurrentLoopCounter
        void GatherConnectedNets(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        // these 3 advanced property are, so they can be used in
        // product-specific primitive additions
        void SwapAssemblyTestPoint();

        /// <summary>
        /// SwapFabricationTestPoint and SwapTenting take no arguments, like SwapAssemblyTestPoint
        /// above them.
        /// </summary>
        void SwapFabricationTestPoint();

        void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        // Forback primitives do not support some layers, for placement and templates
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The three layer-replacement slots differ in shape. ByKind takes a map, a kind and a
        /// board and returns a bool. ByKindMap takes a map and a board and returns a bool. ByLayer
        /// takes the board first, then an ILayersMap, and returns nothing. The argument order is
        /// reversed in that last one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind      argKind,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);


        // change primitive's layers using given map
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        // change primitive's layers using given map
        void TryReplaceLayerByLayer(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);


        // Ability to access the "DM" version. These should only be used for calling query functions like
        // BoundingRectangle, or "Get State" like functions.
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// argProc is a callback interface, so calls made through it cross back to the caller's
        /// side. A native caller must keep it alive until ExpandPrimitive returns.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// These raw coordinate properties are separate slots from the location accessors and the
        /// ref-int rectangle calls. Setting lx, ly, hx or hy one at a time can leave low greater
        /// than high between calls, and the signatures do not prevent it.
        /// </summary>
        int GetProperty_x();

        void SetProperty_x([In] int argValue);

        int GetProperty_y();

        void SetProperty_y([In] int argValue);

        int GetProperty_lx();

        void SetProperty_lx([In] int argValue);

        int GetProperty_ly();

        void SetProperty_ly([In] int argValue);

        int GetProperty_hx();

        void SetProperty_hx([In] int argValue);

        int GetProperty_hy();

        void SetProperty_hy([In] int argValue);

        int GetProperty_SelLowX();

        void SetProperty_SelLowX([In] int argValue);

        int GetProperty_SelLowY();

        void SetProperty_SelLowY([In] int argValue);

        int GetProperty_SelHighX();

        void SetProperty_SelHighX([In] int argValue);

        int GetProperty_SelHighY();

        void SetProperty_SelHighY([In] int argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PrimitiveLock();

        void SetProperty_PrimitiveLock([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Container();


        void RegisterWithGroupWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        void CancelGroupWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        void CancelPrimitivePrimaryWarehouseRegistrations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void CancelAllPrimitivePrimaryWarehouseRegistrations();

        void CancelAllPrimitiveRegistrations();

        // Deletes owned Primitives, allows re-use of this group
        void FreePrimitives();

        /// <summary>
        /// GetPrimitiveAt filters by a single object id, whereas GetPrimitiveCount takes an object
        /// set, and GetProperty_PrimitiveCount takes no filter at all.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);

        int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);


        // The iterator has to know about the set of primitives to iterate over
        // or this just won't work
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);

        /// <summary>
        /// This second ProcessItems overload differs only in its callback type. As with
        /// InitAfterCreation, native callers distinguish the two only by their consecutive vtable
        /// slots.
        /// </summary>
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);


        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);


        // Advanced functions that allow specific changes to be made to the primitive
        // Do not call these directly unless you know what you are doing
        // This one skips the setting of child bounding boxes
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();

        void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);

        // This function does NOT change the bounds of the primitive, nor the containment.
        void SetState_LayersUsedArray();

        void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);

        void SetUnionIndexForAll();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);

        void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// ChangeContainerKind takes the new kind and returns a value of the same enum type.
        /// </summary>
        AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);

        void ClearLayerUsed();


        IntPtr GetProperty_Handle();


        // This is not the property for querying your owning board
        // It is evidence of interaction with the old, legacy,
        // immediate mode graphics API
        [return: MarshalAs(UnmanagedType.Interface)]
        Boardobj_intf.IBoardImplementation GetProperty_LastTargetBoard();

        void SetProperty_LastTargetBoard([In, MarshalAs(UnmanagedType.Interface)]Boardobj_intf.IBoardImplementation argValue);

        /// <summary>
        /// This pair passes the layer kind map as a raw pointer-sized value, with none of the
        /// reference counting used by the interface-typed GetState_LayerKindMap pair.
        /// </summary>
        IntPtr GetProperty_LayerKindMap();

        void SetProperty_LayerKindMap([In] IntPtr argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetProperty_MasterReplica();

        /// <summary>
        /// The net list is returned as object marshaled as Interface, so native callers receive
        /// IUnknown and must query for a usable interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetProperty_NetList();

        int GetProperty_PrimitiveCount();

        int GetProperty_RefX();

        void SetProperty_RefX([In] int argValue);


        int GetProperty_RefY();

        void SetProperty_RefY([In] int argValue);

        void FreeMasterReplicaPrimitives();

        void AddPrimitiveReplicate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);


        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsComponent();


        // Starting on board replace the references to the primitives, with integer indices. Can then be saved to an odb++ file
        void DimensionReferences_BoardPrimitivesToIndices([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argClipBoard);

        // Connect the clipboard's primitives to the pcb components.
        void DimensionReferences_IndicesToClipBoardPrimitives([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argClipBoard);


        void EmptyContent();

        /// <summary>
        /// This is the only member that returns this interface's own type. The result is a counted
        /// reference that the caller owns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IClipBoardImplementation RegisterPadstacksAndGetClipBoardImage([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argDestBoard);

        /// <summary>
        /// All three arguments are [In] interface pointers that the callee uses without replacing.
        /// Nothing is returned, so failure can surface only as an exception or as a COM error
        /// HRESULT.
        /// </summary>
        void CopyToWindowsClipboard(
            [In, MarshalAs(UnmanagedType.Interface)]                        RT_ParameterList.IParameterList argParameters,
            [In, MarshalAs(UnmanagedType.Interface)]                        GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [In, MarshalAs(UnmanagedType.Interface)]                        Datalib0_intf.IPrimitiveImplementation argBoard);

        void ClearNetList();

        void ReAssignNets();
    }
}
