using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using RT_PCB;

namespace MaxMinHoleSizeViolation_intf
{
    /// <summary>
    /// ComVisible(true) exposes the type to COM. The Guid attribute fixes the IID that
    /// QueryInterface matches. InterfaceIsIUnknown gives a vtable without IDispatch slots, so
    /// late-bound clients that call by name through IDispatch cannot use it. Under COM rules a
    /// published IID stands for one fixed layout: adding, removing, reordering or retyping a member
    /// while keeping this Guid makes existing native callers land in the wrong slot, and changing
    /// the Guid makes QueryInterface for the old IID fail.
    /// </summary>
    [ComVisible(true),
     Guid("99C3F9EF-865B-583D-8E31-239392A4D93F"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMaxMinViaHoleSizeViolationImplementation : IMaxMinHoleSizeViolationImplementation, ClearanceViolation_intf.IClearanceViolationImplementation,
                                                                       BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation,
                                                                       GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation,
                                                                       Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation,
                                                                       BaseImplementation_intf.IBaseImplementation
    {
        #region Declared members

        /// <summary>
        /// IUnknown takes slots 0 to 2 (QueryInterface, AddRef, Release), so this method sits at
        /// index 3, SetNativeWrapper at 4, GetOrCreateManagedWrapper at 5, SetManagedWrapper at 6
        /// and DoDispose at 7. Inserting one declaration above DoDispose moves it to 8, and every
        /// later method shifts with it. The IntPtr result crosses as a bare pointer-sized value, 4
        /// bytes in a 32-bit process and 8 in a 64-bit one, with no reference counting by the
        /// marshaler.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// Interop passes argValue as a bare address: it does not AddRef, copy or check what the
        /// address points to, so keeping that target alive is up to the two sides of the call.
        /// IntPtr.Zero crosses unchanged as a null pointer.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// MarshalAs Interface makes the object result a COM interface pointer instead of the
        /// VARIANT that an object return would otherwise use. By COM convention a native caller
        /// owns the returned reference and must Release it; a managed caller gets a runtime wrapper
        /// or the unwrapped managed object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// Marshaled the same way as the getter above. A null reference crosses as a null pointer,
        /// and whether null is accepted rests on the implementation, not on this declaration.
        /// </summary>
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// MarshalAs I1 sends argDestroyNativeWrapper as one byte. Without it, COM interop would
        /// pass a two-byte VARIANT_BOOL, and a native side that reads one byte would see the wrong
        /// width. Going in, true becomes 1 and false becomes 0; coming back, any non-zero byte, for
        /// example 1 or 255, reads as true. Every bool in this interface carries the same
        /// attribute, so all of them follow this rule.
        /// </summary>
        void DoDispose(
            [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The result is typed as the contained-object interface, not as this one, so a caller that
        /// needs members declared here must cast or QueryInterface for this IID. A null result
        /// arrives as null.
        /// </summary>
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// vQuadTreeNode is exchanged as an untyped IntPtr, so neither side gets type checking. The
        /// getter and the setter below it must treat the address the same way, because the
        /// marshaler cannot catch a mismatch.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode(
            IntPtr argValue);
        /// <summary>
        /// Replicate hands back an interface reference. CopyTo instead takes an existing one as
        /// argP and returns nothing, so with CopyTo the caller supplies the destination. Both take
        /// TCopyMode by value.
        /// </summary>
        ContainedObject_intf.IContainedObjectImplementation Replicate(
            TCopyMode argCopyMode);
        void CopyTo(
            ContainedObject_intf.IContainedObjectImplementation argP,
            TCopyMode argCopyMode);
        /// <summary>
        /// SuppressMessage only quiets code-analysis rules. It is conditional on the CODE_ANALYSIS
        /// symbol and has no effect on the vtable, on marshaling or on runtime behavior, so adding
        /// or removing it leaves the binary contract unchanged.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
        void PushSelfOnly();
        /// <summary>
        /// Nothing in these declarations ties PushState to PopState, PushSelfOnly, ClearLastState
        /// or GetProperty_LastState, so any required order between a push and a pop is kept, if at
        /// all, by callers and the implementing class.
        /// </summary>
        void PushState(
            TCopyMode argCopyMode);
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates go as ref int, which natively are pointers to 32-bit integers, so
        /// the callee can overwrite them and the caller's variables see the result. C# requires
        /// each variable to be definitely assigned before the call, for example set to 0. Because
        /// they are ref and not out, any value the callee does not write keeps the caller's initial
        /// value. The other bounding-rectangle variants further down use the same four-ref pattern.
        /// </summary>
        void GetState_BoundingRectangle(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        /// <summary>
        /// Returns the rectangle as one TCoordRectWrapper value instead of four ref ints. This and
        /// the ref-based method above are separate slots, and nothing here guarantees that they
        /// report the same numbers.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// Two overloads share this name, but COM has no overloading, so each takes its own slot in
        /// declaration order, the parameterless one first. Type-library export tells them apart by
        /// decorating the later name. Swapping the two declarations swaps their slots.
        /// </summary>
        void InitAfterCreation();
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "DM", Justification = "Only correct when 'DM' is not treated as a word.")]
        void InitAfterCreation(
            PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The owner board is exchanged as the general primitive interface, so the declaration does
        /// not distinguish a board reference from any other primitive. A caller needing
        /// board-specific members must query for them.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard(
            Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Guid is a 16-byte value type passed by value, so the caller gets its own copy. Changing
        /// that copy has no effect on the object until SetGuid is called with it.
        /// </summary>
        Guid GetGuid();
        void SetGuid(
            Guid argGuid);
        /// <summary>
        /// The bit-field setters take fixed widths: 16 bits for fields 1 and 3, and 8 bits for
        /// field 2. A C# int must be cast to fit, and a variable holding 0x10000 cast to ushort
        /// becomes 0 in an unchecked context, because the upper bits are dropped.
        /// </summary>
        void SetBitField1(
            ushort argMask);
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetBitField2(
            byte argMask);
        void SetBitField3(
            ushort argMask);
        /// <summary>
        /// The selection memory index is a plain 32-bit int with no range stated here, so the valid
        /// indexes, and what happens for negative or large ones, are decided by the implementation.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
            int argMemoryIndex);
        /// <summary>
        /// The index comes first and the flag second. Both pass by value, the flag as one byte.
        /// </summary>
        void SetProperty_InSelectionMemory(
            int argMemoryIndex,
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DanglingEnd1 and DanglingEnd2 each have a getter and a setter, but all getters come
        /// before the setters. Regrouping them by end would move their slots.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Each forced draw style has its own getter and setter pair. The declarations do not say
        /// whether dashed and hatched may both be true at once.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Only a getter is declared for WasInBoard, so through this interface the value can be
        /// read but not written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// IMechanicalLayerKindMap is an interface type, so by default it crosses as an interface
        /// pointer, and null crosses as a null pointer.
        /// </summary>
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap(
            IMechanicalLayerKindMap argValue);
        /// <summary>
        /// GetBitField1 has no GetState_ prefix while fields 2 and 3 do. All three return the same
        /// fixed widths as their setters: 16, 8 and 16 bits.
        /// </summary>
        ushort GetBitField1();
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte", Justification = "This method is a duplicate of a similar Pascal method.")]
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag below are unsigned 16-bit.
        /// The two index kinds cannot be copied into each other without a cast.
        /// </summary>
        int GetState_IndexForSave();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave(
            int argValue);
        /// <summary>
        /// vIndex and vTag range from 0 to 65535. A C# int such as 70000 must be cast and becomes
        /// 4464 (70000 minus 65536) in an unchecked context.
        /// </summary>
        void SetState_vIndex(
            ushort argValue);
        void SetState_vTag(
            ushort argValue);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetState_InDRCCheck(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Paste mask and solder mask each have a Direct pair and a plain pair for the mode and for
        /// the manual expansion, plus a plain expansion pair further down. These are separate
        /// slots, and the declarations do not say how the Direct values relate to the plain ones.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect(
            TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect(
            int argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect(
            TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect(
            int argValue);
        /// <summary>
        /// Returns a data-model primitive interface, which crosses as an interface pointer by
        /// default. InitAfterCreation and Init accept the same interface type as input.
        /// </summary>
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// The CA1721 suppressions concern analyzer naming rules only and change nothing at run
        /// time. Each of these getters is still its own slot, in the order written.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Copied from an existing interface.")]
        int GetState_PasteMaskExpansion();
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Copied from an existing interface.")]
        int GetState_PasteMaskManualExpansion();
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Copied from an existing interface.")]
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Copied from an existing interface.")]
        int GetState_SolderMaskExpansion();
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Copied from an existing interface.")]
        int GetState_SolderMaskManualExpansion();
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Copied from an existing interface.")]
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// The mask setters come in the same paste-then-solder order as the getters above. The
        /// expansion values are 32-bit ints, and no unit or range is stated here.
        /// </summary>
        void SetState_PasteMaskExpansion(
            int argValue);
        void SetState_PasteMaskManualExpansion(
            int argValue);
        void SetState_PasteMaskExpansionMode(
            TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(
            int argValue);
        void SetState_SolderMaskManualExpansion(
            int argValue);
        void SetState_SolderMaskExpansionMode(
            TMaskExpansionMode argValue);
        /// <summary>
        /// Enabled has seven readers and seven writers: the general one, a Direct one, and one each
        /// for vNet, vPolygon, vComponent, vCoordinate and vDimension. They are independent slots,
        /// and the declarations alone do not define how the general value is derived from the
        /// others.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        /// <summary>
        /// The seven Enabled setters follow the same order as the seven getters, so the n-th setter
        /// pairs with the n-th getter by name.
        /// </summary>
        void SetProperty_Enabled(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// With no MarshalAs, a string result crosses as a BSTR allocated by the callee. The
        /// runtime frees it after converting it to a managed string, and a null BSTR arrives as
        /// null.
        /// </summary>
        string GetProperty_UniqueID();
        /// <summary>
        /// The incoming string goes as a BSTR that the marshaler allocates for the call and frees
        /// afterwards. By COM convention the callee must copy the text if it needs it after
        /// returning.
        /// </summary>
        void SetProperty_UniqueID(
            string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is an 8-byte double, and no unit is stated in this declaration.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay(
            double argValue);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is exchanged as the general primitive interface. The getter and setter
        /// follow the same ownership rules as the other interface-typed pairs: the returned
        /// reference is owned by the caller.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner(
            Datalib0_intf.IPrimitiveImplementation argValue);
        TObjectId GetInstance_ObjectID();
        /// <summary>
        /// QueuedForRedraw has no GetProperty_ or GetState_ prefix, but it is a plain one-byte flag
        /// pair like the others.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TV7_LayerWrapper passes by value in both directions. The same type identifies a layer in
        /// the many layer-taking methods below.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(
            TV7_LayerWrapper argValue);
        /// <summary>
        /// GetIsModified is read-only here. Nothing in this interface sets it directly.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// Both colors are 32-bit unsigned values, and their packing is not defined by this
        /// interface.
        /// </summary>
        uint GetDRCErrorColor();
        TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The percentages are doubles, and whether they are used is switched by separate one-byte
        /// flags. The declarations do not tie PasteMaskUsePercent to PasteMaskPercent or the manual
        /// flag to the manual percentage.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent(
            double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent(
            double argValue);
        /// <summary>
        /// The OperState group below pairs a getter with a setter for each field, in a fixed order
        /// that sets the slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The selection-memory flags fit in one byte, so at most 8 bits are available. A C# int
        /// value must be cast to byte.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(
            byte argValue);
        /// <summary>
        /// The back and forward connected primitives are interface references, and a null reference
        /// crosses as a null pointer.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim(
            Datalib0_intf.IPrimitiveImplementation argValue);
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim(
            Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode and FFPGAPin further down are raw IntPtr values. Interop neither
        /// reference-counts nor checks them, so their lifetime is kept outside the marshaler.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(
            IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(
            uint argValue);
        /// <summary>
        /// PreviewOpacity is a 4-byte float, so a double such as 0.1 passed in is rounded to the
        /// nearest single, about 0.100000001.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(
            float argValue);
        /// <summary>
        /// Five group references follow, for polygon, component, coordinate, dimension and library
        /// component, all typed as the group interface. vNet comes later with the same interface
        /// type, between the V-link setters and UnionIndex.
        /// </summary>
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon(
            Datalib0_intf.IGroupImplementation argValue);
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent(
            Datalib0_intf.IGroupImplementation argValue);
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate(
            Datalib0_intf.IGroupImplementation argValue);
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension(
            Datalib0_intf.IGroupImplementation argValue);
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent(
            Datalib0_intf.IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(
            IntPtr argValue);
        /// <summary>
        /// This SubPolyIndex is a single int. The violation members further down keep SubPolyIndex1
        /// and SubPolyIndex2 as separate slots.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(
            int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are 32-bit unsigned. Their largest value is
        /// 4294967295, and no unit is stated here.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(
            uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(
            uint argValue);
        /// <summary>
        /// The violations container crosses as an interface pointer. Replacing it through the
        /// setter hands over a reference, and the declaration does not say whether the previous
        /// container is released by the object.
        /// </summary>
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations(
            AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// IPCB_SharedUnion and the SharedUnionOwner primitive are separate slots. NewSharedUnion
        /// and NeedsToProcessSharedUnion further down are the other shared-union members.
        /// </summary>
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion(
            IPCB_SharedUnion argValue);
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner(
            Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The order here is the getters for VNext, VPrev and VTail, then 3DData, then the three
        /// setters. Slots follow this order, so regrouping the getters and setters by name would
        /// move them.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext(
            Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev(
            Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail(
            Datalib0_intf.IPrimitiveImplementation argValue);
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet(
            Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(
            int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(
            uint argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet passes by value in both directions. InKeepoutRestriction further
        /// down takes the same type as an argument.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions(
            TKeepoutRestrictionsSet argValue);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a plain int with no range stated here. The result flag goes as
        /// one byte.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void ExpressionResults_Set(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// There are two outputs: the one-byte result and argExpressionResult, an out parameter
        /// marshaled as a pointer to one byte. A C# implementation must assign it on every path,
        /// whatever it returns.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape is exported and imported through the parameter-list interface,
        /// which the caller supplies in both directions.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape(
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same data-model primitive as the second InitAfterCreation overload, but
        /// it is a distinct slot with its own name.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "DM", Justification = "Only correct when 'DM' is not treated as a word.")]
        void Init(
            PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify methods, and their Check-prefixed counterparts below, take one-byte flags
        /// marked [In], so values flow only to the callee. The declarations do not enforce that
        /// every BeginModify is matched by an end or cancel call.
        /// </summary>
        void BeginModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// argEventData is an opaque pointer passed untouched. Whether IntPtr.Zero is accepted
        /// rests on the implementation.
        /// </summary>
        void EndModify(
            IntPtr argEventData);
        void CancelModify(
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// argDoFinishModify comes before argDoPopState. Both are one-byte bools, so swapping the
        /// two arguments at a call site compiles and silently changes the meaning.
        /// </summary>
        void EndCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify(
            IntPtr argEventData);
        /// <summary>
        /// The suffix gives a second replicate slot a distinct name. It returns the primitive
        /// interface instead of the contained-object interface, so callers choose it by the return
        /// type they need.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lower-case "state". Native
        /// callers bind by slot, so the casing matters only to managed callers, who must match it
        /// exactly because C# is case-sensitive.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location(
            TCoordPointWrapper argLocation);
        void Setstate_x(
            int argx);
        void Setstate_y(
            int argy);
        /// <summary>
        /// The hit point is passed by value and the test result comes back as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(
            int argHitX,
            int argHitY);
        /// <summary>
        /// Returns a plain int count, and no range is stated here.
        /// </summary>
        int ViolationCount();
        void GetState_BoundingRectangle_ForJumping(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        void GetState_BoundingRectangleForSelection(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        void GetState_BoundingRectangleChildren(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        void GetState_BoundingRectangleForPainting(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        /// <summary>
        /// These parameter-level SuppressMessage attributes are analyzer-only. The four ref ints
        /// cross as pointers exactly as in the plain bounding-rectangle method.
        /// </summary>
        void GetState_BoundingRectangleWithSolderMask(
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            ref int argLowX,
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            ref int argLowY,
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            ref int argHighX,
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            ref int argHighY);
        /// <summary>
        /// Besides the four ref coordinates there is a one-byte result. Whatever that result is,
        /// any coordinate the callee does not write keeps the caller's initial value, because ref
        /// does not require assignment.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
            TV7_LayerWrapper argL,
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        /// <summary>
        /// String and string are the same type, so this result crosses as a BSTR like the other
        /// string members.
        /// </summary>
        String GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute both take the graphical interface as a COM
        /// interface pointer and return a TChangeScope, while PreProcess and PostProcess take
        /// nothing. The declarations state no call order among the four.
        /// </summary>
        TChangeScope Import_FromUser(
            [MarshalAs(UnmanagedType.Interface)]
            Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute(
            [MarshalAs(UnmanagedType.Interface)]
            Object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// Although named as a setter, SetState_XSizeYSize takes no argument and returns a one-byte
        /// result.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// Registration with the primary warehouse takes no argument, while the spatial pair takes
        /// the board as a primitive interface, so the spatial calls need a board reference from the
        /// caller.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse(
            Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration(
            Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates interface goes by ref, which natively is a pointer to an interface
        /// pointer. The callee may replace the caller's reference, with another object or null, and
        /// the caller's variable sees the change after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// [In] on argRect marks the rectangle as input only for the marshaler. The coordinates
        /// reference stays in and out, as in the method above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The location goes in by value and the hot spot comes back through two ref ints. Callers
        /// must assign them first, and a callee that does not write them leaves the caller's values
        /// in place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
            int argLocX,
            int argLocY,
            ref int argHotSpotX,
            ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
            int argLocX,
            int argLocY,
            ref int argAnchorX,
            ref int argAnchorY);
        /// <summary>
        /// ClosestAnchor_Index returns a single index through one ref int, and AnchorIndexToCoord
        /// takes such an index and returns coordinates through two ref ints. The two go in opposite
        /// directions between an index and a point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
            int argLocX,
            int argLocY,
            ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
            int argAnchorIndex,
            ref int argAnchorX,
            ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both parameter-driven methods return a one-byte result, unlike the void import and
        /// export methods further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(
            RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
            RT_ParameterList.IParameterList argParameters);
        void FreeRotate(
            int argx,
            int argy);
        /// <summary>
        /// MoveByXY, FastMoveByXY and MoveToXY share the signature (int, int). Swapping two of
        /// their declarations would compile and keep the native shape, yet every caller would
        /// silently invoke the other method, so here slot order matters more than the signature.
        /// </summary>
        void MoveByXY(
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            int argx,
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            int argy);
        void FastMoveByXY(
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            int argx,
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            int argy);
        void MoveToXY(
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            int argx,
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This method is a duplicate of a similar Pascal method.")]
            int argy);
        void SetState_RotateBy(
            double argRotationAngle);
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror share the signature (int,
        /// TMirrorOperation), so the same risk of a silent swap applies to their order.
        /// </summary>
        void SetState_SwapToOtherSide(
            int argAxis,
            TMirrorOperation argMirrorOperation);
        void SetState_Mirror(
            int argAxis,
            TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        /// <summary>
        /// The rotation point comes first and the angle last, as a double. That is different from
        /// SetState_RotateBy, which takes only the angle.
        /// </summary>
        void SetState_RotateAroundXY(
            int argx,
            int argy,
            double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(
            int argPntX,
            int argPntY);
        /// <summary>
        /// All four descriptive strings cross as BSTRs, and a null BSTR arrives as null.
        /// </summary>
        String GetState_Identifier();
        String GetState_DescriptorString();
        String GetState_DetailString();
        String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer(
            TV7_LayerWrapper argLayer);
        void ResetIndex();
        String GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned import and export methods are not in numeric order: versions 4, 6 and 7
        /// come first, then RequiredParamterSpace, then version 3. That order is part of the slot
        /// layout. Only Export_ToParameters_Version3 returns a result; the other exports return
        /// nothing.
        /// </summary>
        void Import_FromParameters(
            RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters(
            RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4(
            RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4(
            RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6(
            RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6(
            RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7(
            RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7(
            RT_ParameterList.IParameterList argParameters);
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Paramater", Justification = "This method is a duplicate of a similar Pascal method.")]
        int RequiredParamterSpace();
        void Import_FromParameters_Version3(
            RT_ParameterList.IParameterList argParameters);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes a one-byte flag and returns a primitive reference, while
        /// RevertPadTransformation takes nothing and returns nothing, so nothing passes between the
        /// two through their arguments.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion and HasMaskExpansion take a mask layer. HasPasteMaskExpansion and
        /// HasSolderMaskExpansion further down take none, so they cannot select a layer.
        /// </summary>
        int MaskExpansion(
            TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(
            TV7_LayerWrapper argMaskLayer);
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte", Justification = "This method is a duplicate of a similar Pascal method.")]
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container of touching primitives is supplied by the caller. The two one-byte flags
        /// follow it, and their order must be kept at call sites because swapping them still
        /// compiles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
            AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
            [MarshalAs(UnmanagedType.I1)] bool argIsLastState,
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
            [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia(
            [MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            TV7_LayerWrapper argLayer);
        void SetState_Board(
            Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated group is read-only through this interface: not one of these values has a
        /// setter here.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// The layer comes first in both methods. One takes a double percentage and returns an int,
        /// and the other takes an int expansion and returns a double.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
            TV7_LayerWrapper argLayer,
            double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(
            TV7_LayerWrapper argLayer,
            int argMaskExpansion);
        /// <summary>
        /// Selected has both a property setter and a separate SetSelectedBitField, each taking one
        /// byte. The declarations do not say whether the two differ in side effects.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetProperty_Selected(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetSelectedBitField(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetPrimUsed(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetRealTimeDRCError(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The three misc flags each have a getter and setter pair, and nothing in the interface
        /// gives them meaning.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetMiscFlag1(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetMiscFlag2(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetMiscFlag3(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetMoveable(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetTearDrop(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting, paste enable, test point and assembly test point come in Top and Bottom pairs,
        /// each with its own getter and setter. IsTenting and SetIsTenting have no side suffix, and
        /// the declarations do not define how they relate to the Top and Bottom ones.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsTenting(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsTenting_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsPasteEnabled_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsPasteEnabled_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsGroup and IsSmartUnion have getters only here, while IsKeepout has a setter as well.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetAllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetPolygonOutline(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetTempLocked(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetInBoard(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetInPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetInNet(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetInCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetInDimension(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetInPolygonUnshelving(
            [MarshalAs(UnmanagedType.I1)] bool argB);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// IsSaveable takes the target file-format version by value and answers with one byte.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Version", Justification = "This method is a duplicate of a similar Pascal method.")]
            TAdvPCBFileFormatVersion argRequiredVersion);
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "uint", Justification = "This method is a duplicate of a similar Pascal method.")]
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, but the
        /// differential pair comes back as a primitive interface.
        /// </summary>
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        int GetBoardOriginX();
        int GetBoardOriginY();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle are separate slots. Nothing here requires
        /// them to be called in any order.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// Eight arguments in a fixed order: a one-byte flag, a 32-bit color, a float opacity, two
        /// ints and three floats. Reordering them, or changing a type such as argOpacity from float
        /// to double, changes the native signature and breaks existing callers even when the slot
        /// stays the same.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "uint", Justification = "This method is a duplicate of a similar Pascal method.")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            uint argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ);
        /// <summary>
        /// The caller supplies the net list container, and the method returns nothing, so any
        /// results reach the caller only through that container.
        /// </summary>
        void GatherConnectedNets(
            [MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// The explicit MarshalAs Interface matches the default for an interface-typed parameter,
        /// so it does not change how argPrimitive crosses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
            [MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board last
        /// and return one byte. TryReplaceLayerByLayer takes the board first, takes an ILayersMap,
        /// and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [MarshalAs(UnmanagedType.Interface)]
            IMechanicalLayerKindMap argLayerMap,
            TMechanicalLayerKind argKind,
            [MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            [MarshalAs(UnmanagedType.Interface)]
            IMechanicalLayerKindMap argLayerMap,
            [MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer(
            [MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard,
            [MarshalAs(UnmanagedType.Interface)]
            ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(
            TV7_LayerWrapper argLayer);
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(
            TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties(
            [MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPad);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// The IProcPrimitive argument is passed as an interface pointer. A callee can call back
        /// into it during the call.
        /// </summary>
        void ExpandPrimitive(
            [MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is read and written as a general primitive interface, while GetRuleKind returns
        /// the kind as its own type.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule(
            Datalib0_intf.IPrimitiveImplementation argRule);
        TRuleKind GetRuleKind();
        string GetProperty_Name();
        void SetProperty_Name(
            string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// Suffixed names such as this one, Replicate_IPrimitiveImplementation and the
        /// InitAfterCreation_ variants give each slot a distinct managed name. Only their position
        /// in this list matters to native callers.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        void Highlight_IAbstractViolationImplementation(
            HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
            [MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// TRuleSet goes by reference with [In]: natively the callee gets a pointer to the caller's
        /// set, and changes are not marshaled back. In C# the caller must pass a definitely
        /// assigned variable with ref.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet(
            [In] ref TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(
            TRuleKind argRuleKind);
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
            Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters(
            RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// This violation-level initializer takes the rule and two primitives, and the clearance
        /// and hole-size initializers further down extend that list.
        /// </summary>
        void InitAfterCreation_IViolationImplementation(
            Datalib0_intf.IPrimitiveImplementation argRule,
            Datalib0_intf.IPrimitiveImplementation argP1,
            Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// Primitive1 and Primitive2 are reachable through GetPrimitive1/2 here and
        /// GetState_Primitive1/2 further down, and writable through SetPrimitive1/2 and
        /// ReplacePrimitive1/2. These are separate slots, and the declarations do not show whether
        /// they share storage.
        /// </summary>
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1(
            Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2(
            Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The CustomRect getter and setter are split by GetInvolvedPrims, so they are not adjacent
        /// slots.
        /// </summary>
        TCoordRectWrapper GetCustomRect();
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect(
            TCoordRectWrapper argValue);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        uint GetViolationColor();
        IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo(
            IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description setter comes before its getter, so regrouping them would move both
        /// slots.
        /// </summary>
        void SetState_Description(
            string argValue);
        string GetState_Description();
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(
            int argValue);
        void SetSubPolyIndex2(
            int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// This variant takes the two primitives explicitly, while
        /// UpdateDisplayForAssociatedPrimitives takes none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams(
            Datalib0_intf.IPrimitiveImplementation argPrimitive1,
            Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        string GetState_SpecificDetailsString();
        void DoHighlight();
        /// <summary>
        /// GetPrimitiveDescription marks argPrimitive with MarshalAs Interface and
        /// GetPrimitiveKindDescription does not. Since that is the default for an interface-typed
        /// parameter, both pass their argument the same way.
        /// </summary>
        String GetPrimitiveDescription(
            [MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        String GetPrimitiveKindDescription(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        /// <summary>
        /// The comparison takes the generic violation interface, not this one, so any object
        /// exposing that interface can be passed.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation(
            [MarshalAs(UnmanagedType.Interface)]
            GenericViolation_intf.IViolationImplementation argViolation);
        void ReplacePrimitive1(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// AddInvolvedPrimitive adds one primitive at a time, and GetInvolvedPrims returns the
        /// whole container interface.
        /// </summary>
        void AddInvolvedPrimitive(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive(
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect(
            TCoordRectWrapper argValue);
        /// <summary>
        /// CircleRadius is an int and Location a point wrapper. Their getters come before their
        /// setters.
        /// </summary>
        int GetProperty_CircleRadius();
        TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius(
            int argValue);
        void SetProperty_Location(
            TCoordPointWrapper argValue);
        /// <summary>
        /// The first clearance initializer has seven parameters. The second has eight, with int
        /// argGap inserted after argPrim2, and each takes its own slot, the shorter one first.
        /// Callers must pick by argument list, and all positions after argPrim2 differ between the
        /// two.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation(
            Datalib0_intf.IPrimitiveImplementation argRule,
            Datalib0_intf.IPrimitiveImplementation argPrim1,
            Datalib0_intf.IPrimitiveImplementation argPrim2,
            TCoordPointWrapper argViolPt1,
            TCoordPointWrapper argViolPt2,
            TV7_LayerWrapper argViolLayer,
            [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "bool", Justification = "This method is a duplicate of a similar Pascal method.")]
            [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        void InitAfterCreation_IClearanceViolationImplementation(
            Datalib0_intf.IPrimitiveImplementation argRule,
            Datalib0_intf.IPrimitiveImplementation argPrim1,
            Datalib0_intf.IPrimitiveImplementation argPrim2,
            int argGap,
            TCoordPointWrapper argViolPt1,
            TCoordPointWrapper argViolPt2,
            TV7_LayerWrapper argViolLayer,
            [MarshalAs(UnmanagedType.I1)]
            bool argIsHoleClearanceViolation);
        /// <summary>
        /// The arrow lines come back as TCoordLine values and the V lines as point-array
        /// interfaces. The order alternates first and second, and the slots follow that order.
        /// </summary>
        TCoordLine GetProperty_1StArrowLine();
        PointArray_intf.IPointArray GetProperty_1StVLine();
        TCoordLine GetProperty_2NdArrowLine();
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSameNet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsShort();
        string GetProperty_ItemName1();
        string GetProperty_ItemName2();
        /// <summary>
        /// The item names come back as BSTR strings and the item types as TMatrixItemType values,
        /// one pair per involved item.
        /// </summary>
        TMatrixItemType GetProperty_ItemType1();
        TMatrixItemType GetProperty_ItemType2();
        int GetProperty_RuleValue();
        double GetProperty_TextAngle();
        TCoordPointWrapper GetProperty_TextLocation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();
        string GetProperty_ViolationText();
        /// <summary>
        /// These setters come in a different order from the getters above, and
        /// GetProperty_IsHoleClearanceViolation sits after them, so getter and setter pairs are not
        /// adjacent slots.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_IsSameNet(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_ItemName1(
            string argValue);
        void SetProperty_ItemName2(
            string argValue);
        void SetProperty_ItemType1(
            TMatrixItemType argValue);
        void SetProperty_ItemType2(
            TMatrixItemType argValue);
        void SetProperty_RuleValue(
            int argValue);
        void SetProperty_ViolationPt1(
            TCoordPointWrapper argValue);
        void SetProperty_ViolationPt2(
            TCoordPointWrapper argValue);
        /// <summary>
        /// Accesses the IsHoleClearanceViolation property_
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
        TCoordPointWrapper GetProperty_ViolationPt1();
        TCoordPointWrapper GetProperty_ViolationPt2();
        void SetProperty_ValueIsIntit(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// No setter for Gap is declared. argGap of the eight-parameter clearance initializer is
        /// the only place in this interface that takes a gap value.
        /// </summary>
        int GetProperty_Gap();
        int GetProperty_TextHeight();
        /// <summary>
        /// ActualClearance is a double, while Gap and RuleValue are ints, so comparing them on the
        /// managed side needs a conversion.
        /// </summary>
        double GetState_ActualClearance();
        /// <summary>
        /// This is the last slot. Appending a member after it moves no existing slot, while
        /// inserting one anywhere above shifts every later slot. COM practice still gives a changed
        /// interface a new IID.
        /// </summary>
        void InitAfterCreation_IMaxMinHoleSizeViolationImplementation(
            Datalib0_intf.IPrimitiveImplementation argRule,
            Datalib0_intf.IPrimitiveImplementation argPrim1,
            Datalib0_intf.IPrimitiveImplementation argPrim2,
            TV7_LayerWrapper argLayer);

        #endregion
    }
}
