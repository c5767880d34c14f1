/*
 * Declares a COM interface that exposes one rule object to unmanaged and managed callers as a raw
 * IUnknown vtable under a fixed GUID. It holds no data or logic. Each signature fixes a slot
 * position, the argument types and how every value is marshaled across the boundary. The members
 * cover several groups: native and managed wrapper links with disposal, state shared with board
 * primitives, an edit lifecycle, parameter import and export, and rule scoping and checking. At
 * the end come two rule-specific values, a flag and an integer gap. Implementations and native
 * callers must agree on this layout exactly, so the order of the declarations is itself part of
 * the contract.
 */
namespace Rule_SilkToSolderMaskClearance_intf
{
    using System;
    using System.Runtime.InteropServices;

    using Rule_Abstract_intf;

    /// <summary>
    /// ComVisible(true) exposes the interface to COM even where the assembly default hides types.
    /// The fixed Guid is the IID that QueryInterface matches, so changing it cuts off every caller
    /// built against it. InterfaceIsIUnknown gives a vtable of the three IUnknown slots followed by
    /// the members below in declaration order, with no IDispatch slots. Adding, removing or
    /// reordering a member shifts every later slot. A COM vtable built from a .NET interface lists
    /// only the members that interface declares itself, so native callers reach nothing through
    /// this IID that is not written out here.
    /// </summary>
    [ComVisible(true)]
    [Guid("5807e3d9-f145-5716-b129-bfabb10dbd0f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISilkToSolderMaskClearanceRuleImplementation
        : IRuleImplementation
    {
        /// <summary>
        /// nint is pointer sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. The marshaler
        /// passes it through with no conversion, so the returned value has meaning only to native
        /// code in the same process.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        /// <summary>
        /// Counterpart of the getter above. The signature does not say whether zero clears the link
        /// or is refused, so that case belongs to the implementation.
        /// </summary>
        void SetNativeWrapper(
            nint argValue);

        /// <summary>
        /// UnmanagedType.Interface on System.Object behaves like UnmanagedType.IUnknown. A native
        /// caller therefore receives an IUnknown pointer and, by COM convention, owns one reference
        /// it must Release. A managed caller gets back either the managed object or a runtime
        /// wrapper for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The interface pointer travels only toward the callee. By COM convention the callee must
        /// AddRef it if it keeps it beyond the call, and the caller keeps its own reference.
        /// </summary>
        void SetManagedWrapper(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            object argValue);

        /// <summary>
        /// UnmanagedType.I1 makes the flag cross as one byte, 0 for false and 1 for true. Without
        /// it, COM interop would marshal a bool as a two-byte VARIANT_BOOL, and a native side
        /// reading one byte would see a different value. Every bool parameter and return in this
        /// interface carries the same attribute, including out values.
        /// </summary>
        void DoDispose(
            [MarshalAs(UnmanagedType.I1)]
            bool argDestroyNativeWrapper);

        /// <summary>
        /// The return type is another COM-visible interface, so the marshaler hands out a pointer
        /// for that interface's own IID rather than a bare IUnknown. A null reference crosses as a
        /// null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// Like the wrapper links, the tree node is kept as an opaque pointer-sized value. The
        /// getter and the setter below exchange it raw, with no conversion in either direction.
        /// </summary>
        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode(
            [In]
            nint argValue);

        /// <summary>
        /// The copy is typed as IContainedObjectImplementation. Replicate_IPrimitiveImplementation,
        /// further down, takes the same TCopyMode but returns IPrimitiveImplementation in its own
        /// slot. A caller holding only this result must QueryInterface to reach primitive members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(
            RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target argP is supplied by the caller and stays owned by it. Nothing is returned, so
        /// any failure is visible only through the implementation's own state or a COM error.
        /// </summary>
        void CopyTo(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            ContainedObject_intf.IContainedObjectImplementation argP,
            RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// PushSelfOnly, PushState, PopState, ClearLastState and GetProperty_LastState together
        /// handle a saved copy of the object, but the interface enforces no call order. Nesting
        /// depth, what PopState does when nothing was pushed, and how PushSelfOnly differs from
        /// PushState are all left to the implementation.
        /// </summary>
        void PushSelfOnly();

        void PushState(
            RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        void GetState_BoundingRectangle(
            /*lref*/ref int argLowX,
            /*lref*/ref int argLowY,
            /*lref*/ref int argHighX,
            /*lref*/ref int argHighY);

        /// <summary>
        /// Returns the rectangle as one TCoordRectWrapper value instead of four separate ints. The
        /// signatures alone do not promise that both forms report the same numbers.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// Overloads are allowed in an IUnknown interface because slots are bound by position, not
        /// by name. This parameterless form holds the slot just before the form that takes an
        /// IPCBDM_Primitive.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The owner board is typed as IPrimitiveImplementation, the same type used for pads and
        /// connected primitives further down. Nothing in the signature restricts which kind of
        /// primitive is passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses by value as the 16-byte GUID structure. The caller therefore gets a
        /// copy, and changing that copy does not alter the stored identity until SetGuid is called.
        /// </summary>
        Guid GetGuid();

        void SetGuid(
            [In]
            Guid argGuid);

        /// <summary>
        /// The three mask setters differ in width: fields 1 and 3 take 16 bits and field 2 takes 8.
        /// A mask such as 0x1FF therefore has to be cast to byte for SetBitField2, which truncates
        /// it to 0xFF. The matching getters further down are named unevenly: GetBitField1 against
        /// GetState_BitField2 and GetState_BitField3.
        /// </summary>
        void SetBitField1(
            ushort argMask);

        void SetBitField2(
            byte argMask);

        void SetBitField3(
            ushort argMask);

        /// <summary>
        /// The memory slot is a plain int, and the interface gives argMemoryIndex no range, so
        /// out-of-range indexes are handled, or not, by the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
            int argMemoryIndex);

        void SetProperty_InSelectionMemory(
            int argMemoryIndex,
            [MarshalAs(UnmanagedType.I1)]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_DanglingEnd2(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        /// <summary>
        /// Unlike its neighbours this value has no setter in the interface, so callers across the
        /// boundary can only read it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        /// <summary>
        /// The layer-kind map is exchanged as an interface pointer, not copied. Changes made
        /// through the returned map by the caller act on whatever object the implementation handed
        /// out.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_PCB.IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag are unsigned 16-bit values
        /// from 0 to 65535. A value above that range reaches SetState_vIndex only through a
        /// narrowing cast that drops the high bits; 70000, for example, becomes 4464. LocalUniqueID
        /// is a read-only uint with no setter here.
        /// </summary>
        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        uint GetState_LocalUniqueID();

        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave(
            [In]
            int argValue);

        void SetState_vIndex(
            [In]
            ushort argValue);

        void SetState_vTag(
            [In]
            ushort argValue);

        void SetState_InDRCCheck(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        /// <summary>
        /// Each mask has two access paths with identical signatures: these Direct pairs and the
        /// plain GetState_/SetState_ pairs further down. The interface does not say how they
        /// differ, so a value written through one path is not guaranteed to read back through the
        /// other.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect(
            [In]
            RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect(
            [In]
            int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect(
            [In]
            RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect(
            [In]
            int argValue);

        /// <summary>
        /// Read-only here. The only members that accept an IPCBDM_Primitive are
        /// InitAfterCreation(argDMPrimitive) and Init(argDMPrimitive). DMGeometricPrimitive,
        /// further down, returns a different interface type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// Expansions are signed ints and modes are TMaskExpansionMode. The setters in this run
        /// omit [In], which for by-value parameters changes nothing, since by-value arguments
        /// already travel only toward the callee.
        /// </summary>
        int GetState_PasteMaskExpansion();

        int GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        int GetState_SolderMaskExpansion();

        int GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        void SetState_PasteMaskExpansion(
            int argValue);

        void SetState_PasteMaskManualExpansion(
            int argValue);

        void SetState_PasteMaskExpansionMode(
            RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(
            int argValue);

        void SetState_SolderMaskManualExpansion(
            int argValue);

        void SetState_SolderMaskExpansionMode(
            RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// There are seven getters and seven matching setters: the overall flag, a _Direct form,
        /// and one each suffixed vNet, vPolygon, vComponent, vCoordinate and vDimension. The
        /// signatures do not fix how the overall value relates to the others. There is no
        /// vLibComponent form, although an OperState group slot with that suffix exists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();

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

        void SetProperty_Enabled(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_Enabled_Direct(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_Enabled_vNet(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_Enabled_vPolygon(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_Enabled_vComponent(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_Enabled_vCoordinate(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_Enabled_vDimension(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        /// <summary>
        /// The string travels as a BSTR. For a return value the callee allocates it and the interop
        /// layer frees it after copying it into a managed string. A native implementer must
        /// therefore allocate with SysAllocString. A null string reference crosses as a null BSTR.
        /// The same rules hold for every BStr member below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        [return:
            MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        /// <summary>
        /// A 64-bit double passed by value with no declared unit or range.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay(
            [In]
            double argValue);

        /// <summary>
        /// Read-only, like several other state queries here. No setter for it appears anywhere in
        /// the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The object kind comes back as TObjectId by value. GetState_ObjectIdUseOwner, further
        /// down, is a separate slot of the same type.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw(
            [MarshalAs(UnmanagedType.I1)]
            bool argValue);

        /// <summary>
        /// The layer crosses as a TV7_LayerWrapper value, so the getter returns a copy. The change
        /// takes effect only through SetInstance_Layer.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(
            RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The colour is a plain 32-bit unsigned value whose channel layout these signatures do not
        /// define. GetHighLightColor and GetOperState_PreviewColor use the same type.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// Paste-mask settings come in an enabled pair and a manual-enabled pair, each with its own
        /// use-percent flag and double percentage. No range is declared for the percentages.
        /// GetState_MaskExpansionFromPercentageOnLayer, further down, takes a layer and a double
        /// and returns an int, and GetState_MaskPercentageFromExpansionOnLayer goes from int back
        /// to double.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled(
            [MarshalAs(UnmanagedType.I1)]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled(
            [MarshalAs(UnmanagedType.I1)]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent(
            [In]
            double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent(
            [In]
            double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying(
            [MarshalAs(UnmanagedType.I1)]
            bool argValue);

        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(
            byte argValue);

        /// <summary>
        /// Both connected primitives are held as interface pointers. Setting one to null crosses as
        /// a null pointer, and the interface gives no rule linking the back pointer of one
        /// primitive to the forward pointer of another.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Another raw pointer-sized value, passed through untouched like the wrapper links and the
        /// tree node.
        /// </summary>
        nint GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(
            nint argValue);

        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(
            uint argValue);

        /// <summary>
        /// A 32-bit float, the same type that SetState_Preview takes for argOpacity. Percentages
        /// elsewhere in the interface are double.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(
            float argValue);

        /// <summary>
        /// Group pointers are typed IGroupImplementation. GetOperState_vNet sits apart from this
        /// run, after the VNext, VPrev and VTail links. GetLogicalNet, GetLogicalComponent and
        /// GetLogicalPolygon return the same type from separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Another opaque pointer-sized value, exchanged raw.
        /// </summary>
        nint GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(
            nint argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(
            int argValue);

        /// <summary>
        /// The timestamps are 32-bit unsigned, from 0 to 4294967295. In an unchecked C# context,
        /// adding 1 to the top value wraps to 0.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(
            uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(
            uint argValue);

        /// <summary>
        /// The violations container is exchanged by interface pointer. ViolationCount, further
        /// down, returns an int from its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared union and its owner are separate slots. NewSharedUnion and
        /// NeedsToProcessSharedUnion, further down, take no arguments, so they work only with what
        /// this object already holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The three link getters are declared in one run and their setters in another, with
        /// GetProperty_3DData between them. Native code indexes by slot order, not by name
        /// grouping, so this order has to stay. GetProperty_3DData has no setter; IsData3DDefined
        /// is a separate query.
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
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(
            int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(
            uint argValue);

        /// <summary>
        /// The keepout restrictions travel as a TKeepoutRestrictionsSet value.
        /// InKeepoutRestriction, further down, takes a value of the same type and answers with a
        /// bool.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions(
            [In]
            RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        void ExpressionResults_Set(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)]
            bool argExpressionResult);

        /// <summary>
        /// Two one-byte bools come back: the return value and argExpressionResult. Because
        /// argExpressionResult is out, the callee must assign it, and the caller's previous value
        /// is discarded. A native caller passes the address of one byte for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)]
            /*lref*/out bool argExpressionResult);

        /// <summary>
        /// Reports a bool, although the signature does not define what true means.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The parameter list is passed [In] as an interface pointer. The callee can still write
        /// entries into the caller's list through it, because [In] only stops the pointer itself
        /// from being replaced. The same holds for every IParameterList argument in this interface.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Init(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// BeginModify takes a push flag, CancelModify a pop flag, and EndCancelModify both a
        /// finish flag and a pop flag. EndModify takes an opaque nint of event data, which crosses
        /// unchanged, so zero reaches native code as a null pointer. Nothing in the interface
        /// enforces that a begin is matched by an end or a cancel.
        /// </summary>
        void BeginModify(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argDoPushState);

        void EndModify(
            [In]
            nint argEventData);

        void CancelModify(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argDoPopState);

        void EndCancelModify(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argDoFinishModify,
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argDoPopState);

        /// <summary>
        /// Each Check form mirrors a plain form with the same argument list, except
        /// CheckEndOrCancelModify, whose first flag is named argIsFinishModify rather than
        /// argDoFinishModify. The signatures alone do not show what the check adds.
        /// </summary>
        void CheckBeginModify(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argDoPushState);

        void CheckCancelModify(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argDoPopState);

        void CheckEndOrCancelModify(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argIsFinishModify,
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argDoPopState);

        void CheckEndModify(
            [In]
            nint argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location is reachable both as one TCoordPointWrapper and as separate int x and y slots.
        /// The lower-case Getstate_ and Setstate_ spelling must be matched exactly by C# callers,
        /// while native callers reach these members only by slot position.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location(
            [In]
            RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(
            int argx);

        void Setstate_y(
            int argy);

        /// <summary>
        /// The hit point is passed as two ints by value. Only the bool answer comes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(
            int argHitX,
            int argHitY);

        int ViolationCount();

        /// <summary>
        /// Five bounding-rectangle queries share the four-ref-int shape: ForJumping, ForSelection,
        /// Children, ForPainting and WithSolderMask. GetState_BoundingRectangle_OnLayer adds a
        /// layer argument and is the only one that also returns a bool.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
            /*lref*/ref int argLowX,
            /*lref*/ref int argLowY,
            /*lref*/ref int argHighX,
            /*lref*/ref int argHighY);

        void GetState_BoundingRectangleForSelection(
            /*lref*/ref int argLowX,
            /*lref*/ref int argLowY,
            /*lref*/ref int argHighX,
            /*lref*/ref int argHighY);

        void GetState_BoundingRectangleChildren(
            /*lref*/ref int argLowX,
            /*lref*/ref int argLowY,
            /*lref*/ref int argHighX,
            /*lref*/ref int argHighY);

        void GetState_BoundingRectangleForPainting(
            /*lref*/ref int argLowX,
            /*lref*/ref int argLowY,
            /*lref*/ref int argHighX,
            /*lref*/ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(
            /*lref*/ref int argLowX,
            /*lref*/ref int argLowY,
            /*lref*/ref int argHighX,
            /*lref*/ref int argHighY);

        /// <summary>
        /// The signature does not say whether the four coordinates are written when the result is
        /// false. Callers that read them anyway should first initialise them to values they can
        /// recognise.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
            RT_PCB.TV7_LayerWrapper argL,
            /*lref*/ref int argLowX,
            /*lref*/ref int argLowY,
            /*lref*/ref int argHighX,
            /*lref*/ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share this signature and return
        /// TChangeScope. PreProcess and PostProcess take and return nothing, so any data carried
        /// between the steps must be held by the implementing object.
        /// Import_FromUser_Execute_IRuleImplementation, further down, adds a force-dialog flag in
        /// its own slot.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        /// <summary>
        /// Takes no arguments, so the implementation must find the tree through state it already
        /// holds.
        /// </summary>
        void RepositionInSpatialTree();

        /// <summary>
        /// Unlike the other SetState_ members, this one returns a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// Primary registration takes no argument, but spatial registration and its cancellation
        /// take the board explicitly. The signature does not tie that board to
        /// GetInstance_OwnerBoard.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Because argCoordinates is ref, the caller's variable may come back referring to a
        /// different collection object, or to null. Re-read the variable after the call instead of
        /// relying on an earlier copy. The same holds for the other Fill methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]
            /*lref*/ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The rectangle is a TCoordRectWrapper value. The callee receives a copy, so changes it
        /// makes to the rectangle are not seen by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            /*lref*/ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            RT_PCB.TCoordRectWrapper argRect);

        [return:
            MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]
            /*lref*/ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return:
            MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            /*lref*/ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
            [MarshalAs(UnmanagedType.Interface)]
            /*lref*/ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The query point goes in as two ints, and the result comes out through ref ints. As with
        /// the other bool-returning queries, the signature does not promise that the ref values are
        /// written when the result is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
            int argLocX,
            int argLocY,
            /*lref*/ref int argHotSpotX,
            /*lref*/ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
            int argLocX,
            int argLocY,
            /*lref*/ref int argAnchorX,
            /*lref*/ref int argAnchorY);

        /// <summary>
        /// The int written to argAnchorIndex has the same type as the first argument of
        /// AnchorIndexToCoord, so the two calls can be chained to turn a point into an index and
        /// then into coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
            int argLocX,
            int argLocY,
            /*lref*/ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
            int argAnchorIndex,
            /*lref*/ref int argAnchorX,
            /*lref*/ref int argAnchorY);

        /// <summary>
        /// These take no arguments and return nothing, so their effect is visible only through
        /// other state. Hide and show pairs are separate slots, and the interface does not require
        /// them to be balanced.
        /// </summary>
        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// Returns a bool, whereas Import_FromParameters, which takes the same IParameterList,
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The move and rotate members take int coordinates by value. MoveByXY, FastMoveByXY and
        /// MoveToXY have identical signatures, so passing arguments to the wrong one compiles
        /// silently.
        /// </summary>
        void FreeRotate(
            int argx,
            int argy);

        void MoveByXY(
            int argx,
            int argy);

        void FastMoveByXY(
            int argx,
            int argy);

        void MoveToXY(
            int argx,
            int argy);

        /// <summary>
        /// SetState_RotateBy takes only a double angle, while SetState_RotateAroundXY takes two
        /// ints before the angle. Neither signature fixes the angle's unit.
        /// </summary>
        void SetState_RotateBy(
            double argRotationAngle);

        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror share the same (int, TMirrorOperation)
        /// signature, so only the slot chosen tells them apart.
        /// </summary>
        void SetState_SwapToOtherSide(
            int argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(
            int argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(
            int argx,
            int argy,
            double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(
            int argPntX,
            int argPntY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer(
            [In]
            RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Versioned import and export come in void pairs for versions 4, 6 and 7. Version 3 breaks
        /// the pattern: its import sits after RequiredParamterSpace, and its export returns a bool.
        /// Keep this irregular order, because each slot position counts.
        /// </summary>
        void Import_FromParameters(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        int RequiredParamterSpace();

        void Import_FromParameters_Version3(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The result is a separate interface pointer, which the caller owns a reference to. The
        /// signature does not say whether it is this object or a new one, or whether
        /// RevertPadTransformation needs it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)]
            bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns a signed int for the given mask layer, and HasMaskExpansion
        /// answers a bool for the same layer argument. The signatures do not say what MaskExpansion
        /// returns when HasMaskExpansion is false.
        /// </summary>
        int MaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);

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
        /// argTouchingPrims is passed [In], but as an interface pointer, so the callee can still
        /// add items to the caller's container. Both flags cross as one byte each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argIsLastState,
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argTreatViasAsTracks);

        /// <summary>
        /// The container and the layer are both inputs, and nothing is returned. Any result can
        /// only appear in the container or in the object's own state.
        /// </summary>
        void GetTouchedPadVia(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Separate from SetInstance_OwnerBoard, although both take a single
        /// IPrimitiveImplementation. The signatures do not show whether one calls the other.
        /// </summary>
        void SetState_Board(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The calculated values are read-only slots. All return int except three: the topology
        /// (TNetTopology), the paste-mask enabled flag (bool) and the plane connect style
        /// (TPlaneConnectStyle). No calculated solder-mask enabled query exists.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField, just below, both take one one-byte bool in
        /// separate slots. The interface does not say whether they differ.
        /// </summary>
        void SetProperty_Selected(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        // --- Mapped from property shortcuts methods

        void SetSelectedBitField(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        /// <summary>
        /// The setter for this flag is named SetRealTimeDRCError, not SetDRCError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        void SetRealTimeDRCError(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();

        void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        void SetTearDrop(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        /// <summary>
        /// IsTenting has top and bottom variants, each with its own setter. SwapTenting, further
        /// down, takes no argument, so it can act only on flags this object already holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        void SetIsTenting(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        void SetIsTenting_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();

        void SetIsPasteEnabled_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();

        void SetIsPasteEnabled_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        /// <summary>
        /// Four test-point flags: top and bottom for each of two kinds, each with a getter and a
        /// setter. SwapAssemblyTestPoint and SwapFabricationTestPoint, further down, take no
        /// arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();

        void SetIsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();

        void SetIsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();

        void SetIsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();

        void SetIsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        /// <summary>
        /// IsGroup and IsSmartUnion have no setter. IsKeepout has one, and
        /// SetKeepoutIfPrimOnKeepOutLayer, further down, is a separate argumentless slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();

        void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();

        void SetAllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        void SetPolygonOutline(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        void SetTempLocked(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        /// <summary>
        /// These one-byte membership flags are separate slots from the GetOperState_ group
        /// pointers. Nothing in the interface keeps a flag such as InNet consistent with whether
        /// GetOperState_vNet is null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();

        void SetInBoard(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();

        void SetInPolygon(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();

        void SetInComponent(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();

        void SetInNet(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();

        void SetInCoordinate(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();

        void SetInDimension(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();

        void SetInPolygonUnshelving(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        /// <summary>
        /// The required file version is passed by value as TAdvPCBFileFormatVersion, and only a
        /// bool comes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(
            RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as IGroupImplementation, but
        /// GetLogicalDifferentialPair returns IPrimitiveImplementation.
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

        // --- Mapped from non-generic helper methods

        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        /// <summary>
        /// CreateHandle and DestroyHandle take and return nothing, and HandleNeeded, just above,
        /// answers only a bool. Whatever they manage stays inside the implementing object.
        /// </summary>
        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// One call sets eight preview values: a one-byte enable flag, a uint colour, a float
        /// opacity, two ints (argZ, argHeight) and three floats (argSX, argSY, argSZ). The colour
        /// and opacity types match SetOperState_PreviewColor and SetOperState_PreviewOpacity.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)]
            bool argEnable,
            uint argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ);

        /// <summary>
        /// argNetList is [In], but as an interface pointer the caller's container can still receive
        /// entries.
        /// </summary>
        void GatherConnectedNets(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo and SameAs, further down, have the same signature in separate slots. The
        /// signatures do not show how they differ.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argPrimitive);

        // --- Mapped from class methods

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap put the board last and return a bool.
        /// TryReplaceLayerByLayer puts the board first, takes an ILayersMap instead and returns
        /// nothing. The differing argument order is easy to get wrong.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argBoard,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(
            RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(
            RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argPad);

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
        /// The IProcPrimitive object is passed [In], so the caller keeps ownership of it. A callee
        /// that stores it must AddRef it.
        /// </summary>
        void ExpandPrimitive(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IProcPrimitive argProc);

        /// <summary>
        /// An argumentless pair, and the interface does not require them to be called in a
        /// particular order.
        /// </summary>
        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Each scope has its expression as a BSTR here. Its evaluator slots come later:
        /// ResetScopeNEvaluator, and UpdateScopeNEvaluator with an int argPostIndex. Whether
        /// setting an expression resets the matching evaluator is up to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        void SetProperty_Scope2Expression(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            global::PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

        /// <summary>
        /// TmpPriority is a 16-bit unsigned value with its own setter. Priority, further down,
        /// returns the same type from a separate slot.
        /// </summary>
        ushort GetProperty_TmpPriority();

        void SetProperty_TmpPriority(
            [In]
            ushort argValue);

        /// <summary>
        /// DRCEnabled, RuleEnabled and GetProperty_Enabled are three distinct flags in distinct
        /// slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Comment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();

        RT_PCB.TRuleLayerKind GetProperty_LayerKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        /// <summary>
        /// PassedCount is a signed int, and its setter accepts negative values with no check at the
        /// boundary.
        /// </summary>
        int GetProperty_PassedCount();

        void SetProperty_Comment(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        void SetProperty_DefinedByLogicalDocument(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_IsAdvanced(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetProperty_LayerKind(
            [In]
            RT_PCB.TRuleLayerKind argValue);

        void SetProperty_Name(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        void SetProperty_PassedCount(
            [In]
            int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            string argValue);

        /// <summary>
        /// argSourceRule is typed as the base IRuleImplementation, so any rule can be passed.
        /// Reaching the two values at the end of this interface from it requires a QueryInterface
        /// for this IID.
        /// </summary>
        void Initialize(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Rule_Abstract_intf.IRuleImplementation argSourceRule);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(
            RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(
            RT_PCB.TScopeKind argScopeKind);

        RT_PCB.TUnit GetDisplayUnit();

        ushort Priority();

        /// <summary>
        /// BeginChange can write into the caller's TRuleSet through ref. EndChange takes a
        /// parameter of the same name and type by ref but marked [In], which asks the marshaler to
        /// copy the value only toward the callee.
        /// </summary>
        void BeginChange(
            /*lref*/ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        void EndChange(
            [In]
            /*lref*/ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// The binary check takes two primitives and the unary check takes one. Both answer with a
        /// single bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            GenericViolation_intf.IViolationImplementation argV);

        /// <summary>
        /// Unlike the other grid-entry members, the primitives here are typed
        /// RT_PCB.IPCB_Primitive, not Datalib0_intf.IPrimitiveImplementation. Callers holding the
        /// latter must QueryInterface first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(
            int argi,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_PCB.IPCB_Primitive argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_PCB.IPCB_Primitive argP2);

        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            object argGraphicalInterface,
            [MarshalAs(UnmanagedType.I1)]
            bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// The result is a container interface pointer owned by the caller. The signature allows it
        /// to be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(
            RT_PCB.TNetScope argValue);

        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(
            RT_PCB.TRuleKind argValue);

        void FillHighlightParameters(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            RT_ParameterList.IParameterList argParameters,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        void UpdateScope1Evaluator(
            int argPostIndex);

        void UpdateScope2Evaluator(
            int argPostIndex);

        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitives.
        /// Each entry has its own slot in numeric order after GetGridEntryValue.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        // --- Properties from customized union

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClearanceToExposedCopper();

        /// <summary>
        /// The gap is a signed 32-bit int with no declared unit or lower bound, so a negative value
        /// passes through the setter unchanged. Any range check belongs to the implementation.
        /// </summary>
        int GetState_MinSilkscreenToSolderMaskGap();

        /// <summary>
        /// Setter for the flag read just above. It crosses as one byte like every other flag here.
        /// </summary>
        void SetState_ClearanceToExposedCopper(
            [MarshalAs(UnmanagedType.I1)]
            [In]
            bool argValue);

        void SetState_MinSilkscreenToSolderMaskGap(
            [In]
            int argValue);

        /// <summary>
        /// The last slot in the vtable. A member added after it keeps every existing slot where it
        /// is, while one inserted anywhere above shifts this and all later slots.
        /// </summary>
        void AdjustScopeForConvertedRule();
    }
}
