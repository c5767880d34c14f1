/*
 * Declares a COM-visible, IUnknown-based interface through which managed code and a native object
 * exchange calls on a design-rule violation primitive. Each method becomes one vtable slot,
 * numbered in declaration order after the three IUnknown slots. The runtime builds that vtable
 * only from members declared in this body, so the body restates every listed ancestor's members
 * before its own, and both sides stay compatible only while this order, these signatures and the
 * Guid match. MarshalAs attributes fix the native form: bool as one byte, string as BSTR, object
 * parameters as interface pointers.
 */
#pragma warning disable CA1401
using System;
using System.Runtime.InteropServices;


namespace DaisyChainStubViolation_intf
{
    /// <summary>
    /// Interface Hierarchy
    /// 
    /// IUnknown - AD17's COM base interface
    ///     |---BaseImplementation_intf.IBaseImplementation - base of all interfaces in PCB api
    ///             |---ContainedObject_intf.IContainedObjectImplementation - base of all non-collection objects
    ///                     |---Datalib0_intf.IPrimitiveImplementation - a PCB design primitive
    ///                             |---AbstractViolation_intf.IAbstractViolationImplementation - DRC violation or DRC rule
    ///                                     |---GenericViolation_intf.IViolationImplementation
    ///                                             |---BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation
    ///                                                     |---BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation
    ///                                                             |---DifferentialPairsViolation_intf.IDiffPairsViolationImplementation
    ///                                                                     |---IDaisyChainStubViolationImplementation
    /// </summary>
    [Guid("51991B5A-51B6-567A-8B70-1D62F0D0AD75")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDaisyChainStubViolationImplementation :
        DifferentialPairsViolation_intf.IDiffPairsViolationImplementation,
        BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation,
        BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation,
        GenericViolation_intf.IViolationImplementation,
        AbstractViolation_intf.IAbstractViolationImplementation,
        Datalib0_intf.IPrimitiveImplementation,
        ContainedObject_intf.IContainedObjectImplementation,
        BaseImplementation_intf.IBaseImplementation
    {
        #region IDaisyChainStubViolation methods...

        // Public methods
        // Life Cycle
        // Can't use sub-section because it confuses DXPadmin.
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// nint is 4 bytes in a 32-bit process and 8 in a 64-bit one, so the value from
        /// GetOrCreateNativeWrapper must stay an nint end to end; narrowing it to int would drop
        /// the upper half of a 64-bit address, turning 0x00007FF612345678 into 0x12345678.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// For an Object, UnmanagedType.Interface acts like UnmanagedType.IUnknown, so the native
        /// side of GetOrCreateManagedWrapper and SetManagedWrapper sees only a bare IUnknown
        /// pointer and must QueryInterface for anything more specific.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// I1 sends the flag as a single byte instead of the VARIANT_BOOL that COM signatures use
        /// for bool by default, so the native parameter must be a one-byte type; on the way back
        /// any nonzero byte reads as true.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The result is typed to the contained-object base, so a caller needing a more derived
        /// interface must cast; on a COM object that cast performs a QueryInterface and throws
        /// InvalidCastException when the object does not support the requested interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node travels as a plain pointer-sized integer, so, unlike the interface-typed
        /// results here, no reference is counted and nothing keeps the pointed-to memory alive on
        /// the managed side.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] nint argValue);
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation take the same copy-mode argument but
        /// occupy separate slots and return different interface types; the suffix keeps the two
        /// managed names apart.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// CopyTo returns nothing, so any effect of the call lands on the objects involved; [In] on
        /// argP only means the interface reference itself is not passed back to the caller.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        // State/Operational Save Management
        void PushSelfOnly();
        /// <summary>
        /// PushState takes a copy mode while PushSelfOnly, PopState and ClearLastState take none;
        /// nothing in these declarations pairs or counts the calls, so their balance rests with the
        /// implementation and its callers.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();

        // Bounding Rectangle
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This form returns the rectangle as one value, whereas GetState_BoundingRectangle passes
        /// four ints through ref parameters; with ref, the caller must assign its variables before
        /// the call and the callee may overwrite any of them.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        // Ownership
        void InitAfterCreation();
        /// <summary>
        /// This overload and the parameterless InitAfterCreation are two distinct slots in
        /// declaration order; the compiler picks between them from the argument list, so a call
        /// with a null literal still selects this one.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        /// <summary>
        /// The owner is typed as a general primitive interface, so the compiler accepts any
        /// primitive here; the signature itself narrows it no further.
        /// </summary>
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        // Visual/Debug
        Guid GetGuid();
        /// <summary>
        /// Guid is a 16-byte value type passed by value; for a by-value struct, [In] matches the
        /// default direction and adds no copy-back.
        /// </summary>
        void SetGuid([In] Guid argGuid);

        // Flags/Options
        #region Flags/Options

        #region Flag properties
        void SetBitField1(ushort argMask);
        /// <summary>
        /// The three setters take masks of different widths: ushort for fields 1 and 3, byte for
        /// field 2, so a mask such as 0x0100 fits fields 1 and 3 but cannot be passed to
        /// SetBitField2 without an explicit cast that keeps only the low byte, 0x00.
        /// </summary>
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The two dangling-end flags have separate getters and setters, so setting one end leaves
        /// the other to its own calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The two forced-hollow draw flags are independent booleans, so both can be set at once;
        /// these declarations assign them no priority.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// GetProperty_WasInBoard has a getter only, so this interface gives no way to set it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion Flag properties

        // Debugging
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        /// <summary>
        /// The three getters return the same widths their setters accept (ushort, byte, ushort), so
        /// a value read and written back round-trips without narrowing.
        /// </summary>
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();

        #endregion Flags/Options

        // Misc properties/values
        // Design Properties
        int GetState_IndexForSave();

        // Drag Order Properties

        // Miscellaneous Properties
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetState_InDRCCheck();
        /// <summary>
        /// GetState_LocalUniqueID is an unsigned 32-bit value, and vIndex and vTag are ushort,
        /// ranging 0 to 65535; feeding an int such as 70000 into SetState_vIndex needs a cast that,
        /// unchecked, wraps it to 4464.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // Soldermask/Pastemask
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        /// <summary>
        /// Each mask setting appears twice, with and without the Direct suffix; these are separate
        /// slots, and the declarations do not show whether both read the same storage, so keep to
        /// the variant the surrounding code already uses.
        /// </summary>
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// The data-model primitive comes back typed as IPCBDM_Primitive, the same type that
        /// InitAfterCreation and Init accept, so a value obtained here can be passed to them with
        /// no cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// These non-Direct setters omit the [In] that the Direct ones carry; for by-value int and
        /// enum parameters the direction is in either way, so the native signature is the same.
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

        #region DRC-related
        #region Enable (component/net/polygon)
        /// <summary>
        /// Seven enabled getters are followed by seven setters in matching order (plain, Direct,
        /// net, polygon, component, coordinate, dimension), each a separate one-byte boolean slot.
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
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion

        /// <summary>
        /// Get_DynamicDraw and Set_DynamicDraw use the Get_/Set_ form rather than GetProperty_, but
        /// they marshal their one-byte boolean the same way as the property pairs around them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// BSTR marshaling copies in each direction: the returned BSTR is turned into a managed
        /// string and freed by the marshaler, and an argument string is allocated for the call
        /// only, so a callee that keeps it must copy it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Get_DrawAsPreview and Set_DrawAsPreview are independent of SetState_Preview and its
        /// enable flag further down; nothing in these declarations links the two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        #endregion DRC-related

        // Simulation
        double GetState_PropagationDelay();
        /// <summary>
        /// The delay is a double passed by value; these declarations neither name a unit nor
        /// restrict its range.
        /// </summary>
        void SetState_PropagationDelay([In] double argValue);

        // Component Primitives
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is typed as a general primitive, the same type SetState_PadOwner accepts,
        /// so it can be read and written back unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object kind comes back by value as an RT_PCB.TObjectId with no marshaling attribute,
        /// so it uses that type's default layout.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        // Rendering
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        /// <summary>
        /// SetQueuedForRedraw has no [In] marker, but a by-value bool is in-only anyway, so the
        /// one-byte flag still travels one way.
        /// </summary>
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        // Layers
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        /// <summary>
        /// The layer wrapper is passed by value in both directions, so the caller works on a copy
        /// of whatever GetInstance_Layer returned.
        /// </summary>
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        // ViolationCache Interface
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetIsModified();
        /// <summary>
        /// Colors here are unsigned 32-bit values; one above int.MaxValue, such as 3000000000,
        /// turns negative (-1294967296) if cast to int, so keep them as uint.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();

        #region Methods alphabetically
        // Protected methods


        #region Private methods

        #endregion Private methods

        #region Public methods

        #region Soldermask interface
        // This is only used by via primitives, but is defined at a higher level.
        // This was an optimization to reduce object graph walking since each primitive
        //  would need to walk up its owner chain to find the via.
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        /// <summary>
        /// The paste-mask settings come in enabled, use-percent and percent triples for the plain
        /// and Manual forms, and the two halves are separate slots with no coupling shown.
        /// </summary>
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The percentages are doubles, while the expansions elsewhere are ints; the two converters
        /// further down also take a layer with the value, so a percent alone does not fix an
        /// expansion here.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        #endregion Soldermask interface

        #region Operational Save State Management


        /// <summary>
        /// These OperState accessors are grouped under operational save state, and each get/set
        /// pair has its own slot, but what they save is not visible from the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This property still exists because cF_LINE has a problem that sometimes causes object graph
        /// cycles with state-saving, so we have to bypass the state-saving with respect to this one
        /// particular property until that bug is solved.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        /// <summary>
        /// The selection-memory flags travel as one byte, so at most eight separate bits can be
        /// held in the value read or written here.
        /// </summary>
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node is an untyped pointer-sized value, so nothing in the marshaling
        /// checks or keeps alive what it refers to.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// The preview color is a uint and the opacity a float; these declarations set no range on
        /// the opacity.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// Like the other nint values, the pin handle is pointer-sized, so it must not be stored in
        /// a 32-bit field in 64-bit processes.
        /// </summary>
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion and touch timestamps are uint, so values from 2147483648 up are valid and
        /// go negative if cast to int.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// VNext, VPrev and VTail each have their own getter and setter; the getters are listed
        /// first and the setters after GetProperty_3DData, and the slot order follows that listing,
        /// not the pairing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// The union index is a signed int, so the type admits negative values and no range is
        /// declared for it.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        #endregion Operational Save State Management

        #region Setter/getter Methods
        /// <summary>
        /// The keepout restrictions set is passed by value, while Get_KeepoutEnabled reports one
        /// boolean separately.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Results are stored by an int expression index; the type does not limit the index to any
        /// range.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two distinct one-byte booleans come back: the method's return value and
        /// argExpressionResult; they are separate values and should be read separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// ExpressionResults_Clear reports a boolean and takes no index, so it acts on the whole
        /// set of stored results rather than on one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        #endregion Setter/getter Methods

        #region Misc methods
        /// <summary>
        /// Exchanges the pairs of top/bottom layers for custom mask layers
        /// depending on whether the primitive is on the backside of the board or not.
        /// Only applies if there is a custom mask layer defined.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape exporter and importer share the parameter-list interface, so a list
        /// filled by one has the right type to feed the other.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion Misc methods

        #region Primitive initialization and change methods

        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload
        /// but is its own slot, so the two are not interchangeable through this interface.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify takes a push-state flag and EndModify a pointer-sized event value, so the
        /// data passed at the end is not tied by type to what was passed at the start.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// argEventData is a raw pointer-sized value; the marshaler does not dereference it or keep
        /// its target alive, so whatever it addresses must stay valid for the whole call.
        /// </summary>
        void EndModify([In] nint argEventData);

        /// <summary>
        /// CancelModify takes a pop-state flag, mirroring the push-state flag of BeginModify.
        /// </summary>
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Handles state push and pop only.
        /// </summary>
        /// <param name="argDoFinishModify">True if this function should handle state push or pop.</param>
        void EndCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// The Check variants repeat the Begin, Cancel and End signatures as separate slots, so
        /// calling a Check method does not select the non-Check slot.
        /// </summary>
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Handles state push and pop only.
        /// </summary>
        void CheckEndOrCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// CheckEndModify carries the same pointer-sized event data as EndModify, with the same
        /// lifetime rule for what it points to.
        /// </summary>
        void CheckEndModify([In] nint argEventData);
        /// <summary>
        /// Returning IPrimitiveImplementation lets callers reach the primitive members of the copy
        /// without the cast needed after Replicate.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        #endregion Primitive initialization and change methods

        #region Primitive state initialization methods
        /// <summary>
        /// The viewable object ID comes back by value with no marshaling attribute, so it uses its
        /// type's default layout.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        #endregion Primitive state initialization methods

        #region Primitive state get/set methods
        /// <summary>
        /// GetState_Location returns both coordinates in one value, while Getstate_x and Getstate_y
        /// take two calls; if the object changes between those calls, the pair read can mix states.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        #endregion Primitive state get/set methods

        /// <summary>
        /// The hit point is passed as two ints by value, and the result is a single one-byte
        /// boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        #region ViolationCache.IViolationCache methods alphabetically
        /// <summary>
        /// The count is a signed int; nothing here marks a negative value as impossible.
        /// </summary>
        int ViolationCount();
        #endregion ViolationCache.IViolationCache methods alphabetically

        #region Primitive state methods involving get/set
        /// <summary>
        /// The five bounding-rectangle variants share the four-ref-int shape, so each one
        /// overwrites the caller's variables in place.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Unlike the void variants, this one also returns a bool; the signature does not tell
        /// whether the four ref values are written when it returns false, so callers that assign
        /// them beforehand keep known values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        #endregion Primitive state methods involving get/set

        /// <summary>
        /// The graphical interface is a bare IUnknown pointer; Import_FromUser and
        /// Import_FromUser_Execute both return a change scope, while the PreProcess and PostProcess
        /// steps return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PostProcess();

        #region Primitive state true/false tests
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree takes no arguments and returns nothing, so the interface offers
        /// no way to tell from the call whether a reposition took place.
        /// </summary>
        void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize reports a boolean though it is named as a setter, and
        /// SetState_LayersUsed reports nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        #endregion Primitive state true/false tests

        #region Primitive warehouse registration methods
        /// <summary>
        /// Registration with the primary warehouse takes no board, while spatial registration and
        /// its cancellation take the board primitive explicitly.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        #endregion Primitive warehouse registration methods


        #region Coordinates and Anchors
        #region Query methods
        /// <summary>
        /// argCoordinates is passed by ref, so the callee may replace the caller's interface
        /// reference; read the variable again after the call instead of relying on an earlier copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)] 
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        /// <summary>
        /// The anchor collectors follow the same ref and one-byte-boolean pattern, and the InRect
        /// form adds a rectangle passed by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        #endregion Query methods

        #region Update methods
        /// <summary>
        /// The query point goes in by value and the nearest hot spot comes back through the two ref
        /// ints, with a boolean reporting the outcome.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// ClosestAnchor_Index returns its index as an int through ref, the same type
        /// AnchorIndexToCoord takes as its index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        #endregion Update methods
        #endregion Coordinates and Anchors

        # region NetDisplay related
        /// <summary>
        /// The net display calls take no arguments and return nothing, so their effect cannot be
        /// seen from the return value.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        #endregion NetDisplay related

        #region State setters
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both take a parameter list and
        /// report a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The move and rotate calls take int coordinates by value, and the angles are doubles; no
        /// unit is named in these declarations.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(Double argRotationAngle);
        /// <summary>
        /// The side swap and mirror calls take an int axis and a mirror operation, passed by value
        /// in that order.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation); 
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, Double argRotationAngle);
        #endregion State setters

        #region Primitive state query getters
        #region Misc methods
        // "GetX()" methods that return a "TOID" cannot be converted to variants.
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();
        /// <summary>
        /// The layer wrapper goes in by value, and the answer is a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter-list import and export come in unnumbered, Version4, Version6, Version7 and
        /// Version3 pairs, each pair its own slots; only Export_ToParameters_Version3 returns a
        /// boolean.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// RequiredParamterSpace returns a signed int and takes no arguments; no unit is declared
        /// for it.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        #endregion Misc methods

        #region Pad specific methods

        //
        // Gets the pad transformations of this primitive when on the back side
        //
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        //
        // Pads from the reliefs from polygons and splitplane are one sided if
        // they are on the backside of the board. This function handles the pad
        // transformation for polygons and splitplane
        //
        void RevertPadTransformation();
        /// <summary>
        /// IsRoom reports a one-byte boolean like the other tests in this group.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool IsRoom();
        /// <summary>
        /// Both UseOwner getters return values by type only; the object ID uses the type's default
        /// layout.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int per mask layer, while HasMaskExpansion answers with a
        /// boolean for the same argument.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        /// <summary>
        /// NormalizeComponentRotation and RemoveFromGraphicalView take no arguments and return
        /// nothing.
        /// </summary>
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// Get a list of tracks/arcs that are overlapping with or touching (
        /// within net topology) this primitive and collecting them into the
        /// containter class. If there is no track or arc touching this
        /// primitive, false is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetTouchingTracksArcs(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
            [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// Iterate through the argNonNetPrimsToCheck to check if it is overlapping or touching the primitive
        /// </summary>
        void GetTouchedPadVia(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            RT_PCB.TV7_LayerWrapper argLayer);
        #endregion Pad specific methods

        #region Primitive calculated state query methods
        /// <summary>
        /// The board is typed as a general primitive, so the compiler accepts any primitive for it.
        /// </summary>
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Gets the routing width of the primitive based on the board role.
        /// It is only applicable for net primitives.
        /// If the net does not have a rule, the board default rule of the routing role is used instead.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        /// <summary>
        /// The calculated getters return ints or enum values by value, and only the paste-mask
        /// enabled query returns a boolean.
        /// </summary>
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
        #endregion Primitive calculated state query methods
        /// <summary>
        /// The two converters take a layer and a value, one going from a percentage double to an
        /// int expansion and the other back, so rounding between them is possible.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(
            RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        #endregion Primitive state query getters

        #region Primitive parameter set/test methods
        #region Flag methods
        #region Selected methods
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots with the same bool
        /// parameter, so calling one does not call the other through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion Selected methods

        #region Related to coordinates
        /// <summary>
        /// Returns true if this primitive is displayed when the Melnotro PCB editor
        /// has displayed all hidden layers, even if this primitive's layer is still
        /// technically marked as hidden.
        /// </summary>
        /// <remarks>
        /// This affects query results.  And outage report for coordinates being on layers
        /// that should be displayed.  This only applies to embedded component cavities.
        /// </remarks>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        #endregion Related to coordinates

        #region Primitive used methods
        /// <summary>
        /// PrimUsed and SetPrimUsed form a getter and setter pair over a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion Primitive used methods

        #region DRC Error methods
        /// <summary>
        /// The DRC error getter and SetRealTimeDRCError carry different names, so this pairing
        /// follows from the grouping and types, not from matching names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion DRC Error methods

        #region Misc flag methods
        /// <summary>
        /// The three misc flags are separate getter and setter pairs with one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion Misc flag methods

        #region Draw methods
        /// <summary>
        /// EnableDraw and SetEnableDraw form a getter and setter pair over a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion Draw methods

        #region Moveable methods
        /// <summary>
        /// Moveable and SetMoveable form a getter and setter pair over a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion Moveable methods

        /// <summary>
        /// GetUserRouted and SetUserRouted form a getter and setter pair over a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

        #region TearDrop methods
        /// <summary>
        /// TearDrop and SetTearDrop form a getter and setter pair over a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion TearDrop methods

        /// <summary>
        /// The tenting flag has a combined form plus Top and Bottom forms, each its own slot; the
        /// declarations do not show whether setting one changes the others.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The paste, test point and assembly test point flags are split into Top and Bottom pairs,
        /// all one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);


        #region Type methods
        /// <summary>
        /// IsGroup and IsSmartUnion are getters only, while the keepout test has a setter too.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        #endregion Type methods

        #region Editing methods
        /// <summary>
        /// The editing flags are getter and setter pairs over one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion Editing methods

        #region Union methods
        /// <summary>
        /// Seven membership flags each have a getter and setter, from board through polygon
        /// unshelving.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
        #endregion Union methods

        /// <summary>
        /// IsElectricalPrim is a getter only, so this interface gives no way to set it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        #endregion Flag methods

        #region Primitive saveable methods
        /// <summary>
        /// IsSaveable is asked against a file format version passed by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        #endregion Primitive saveable methods

        // Graphical/View/UI methods
        uint GetHighLightColor();
        #region Get designated images/pads
        /// <summary>
        /// The logical net, component and polygon come back as groups, while the differential pair
        /// comes back as a primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        #endregion Get designated images/pads

        /// <summary>
        /// The board origin is read as two separate ints, one call per axis.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded reports a boolean, and CreateHandle and DestroyHandle take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();

        /// <summary>
        /// Used to reset the unique ID to the empty string.
        /// Like during copy and pasting, unique IDs must be destroyed so that each operation
        /// can set them in turn as needed.
        /// </summary>
        void ResetUniqueIds();
        /// <summary>
        /// ResetGuids takes no arguments and returns nothing.
        /// </summary>
        void ResetGuids();

        /// <summary>
        /// Three floats and several ints sit next to each other, so the compiler will not catch
        /// swapped arguments; keep the order enable, color, opacity, z, height, then the x, y and z
        /// scale factors.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight,
            float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list container is passed [In] as a reference, so the callee receives the
        /// caller's container object.
        /// </summary>
        void GatherConnectedNets(
            [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo takes another primitive by interface and answers with a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)] 
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// The forbidden layers come back as a layer set interface reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        /// <summary>
        /// Returns the layer where this primitive is.
        /// </summary>
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();


        /// <summary>
        /// Moves this primitive to a new layer if it is found on the layer map.
        /// </summary>
        /// <returns> TRUE if this primitive was found on the map and moved to a new layer. FALSE otherwise. </returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// This method is used when a primitive is getting a new, different owner.  Usually in the cross layer copy/paste command, this
        /// occurs when the source and target owner for this primitive are different.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Unlike the two TryReplaceLayerByKind methods, this one returns nothing, and it takes the
        /// board before the layer map.
        /// </summary>
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// This method will switch on manual expansion for the one of the mask layers (Solder or Paste) of the primitive
        /// based on the mask layer that is specified
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// DMGeometricPrimitive returns the geometric data-model type, a separate slot from
        /// GetProperty_DMPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// InKeepoutRestriction takes a restrictions set by value and reports a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        /// <summary>
        /// ApplyPadSpecificProperties takes the pad as a general primitive interface.
        /// </summary>
        void ApplyPadSpecificProperties(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        /// <summary>
        /// This method checks if the primitive layer is defined as one of the keepout layer set of the board
        /// and sets the keepout flag of the primitive based on this
        /// This is used to check if Mechanical region that was defined on a keepout layer will become a keepout region not
        /// </summary>
        void SetKeepoutIfPrimOnKeepOutLayer();
        /// <summary>
        /// HelpObjectIDStrings returns a BSTR, which the marshaler turns into a managed string and
        /// frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();

        /// <summary>
        /// This is used to check either the data model is null or not. 
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        /// <summary>
        /// NewSharedUnion takes no arguments and returns nothing.
        /// </summary>
        void NewSharedUnion();

        /// <summary>
        /// True if the shared union exists and has a non-empty Union
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        #region Drill-related
        #endregion Drill-related
        #endregion Primitive parameter set/test methods

        /// <summary>
        /// Used by DRC.
        /// Description:
        ///     Calls the Procgeometry function of the primitive object.
        ///     This is useful for callback functions that deal with the generic base class (from here: TDBPrimitive)
        ///     because a callback does not know the actual class of the primitive. But behind it, the corresponding
        ///     class type is part of the object so that the correct Procgeometry function will be called.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        #region COM Method replacements

        /// <summary>
        /// HandleBeforeClear and HandleClear are separate slots, both taking no arguments.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();

        #endregion COM Method replacements

        #endregion Methods alphabetically
        #endregion Public methods

        #region IGenericViolation methods...
        /// <summary>
        /// The rule is typed as a general primitive, and GetRuleKind returns its kind by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// DoCrossProbe takes no arguments and returns nothing.
        /// </summary>
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// The highlight manager is passed as an interface with a one-byte masking flag.
        /// </summary>
        void Highlight_IAbstractViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
            [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();

        /// <summary>
        /// The rule set is passed by reference marked [In], so the marshaler sends it into the call
        /// without copying any change back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        /// <summary>
        /// The related primitive goes in and a primitive comes back, both as interface references.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// Clearing, unlinking and linking each take the primitive involved as an [In] interface
        /// reference.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// This initializer takes the rule and two primitives, three interface references in that
        /// order.
        /// </summary>
        void InitAfterCreation_IViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are distinct from GetState_Primitive1 and
        /// GetState_Primitive2 further down; each is its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        #endregion IGenericViolation methods...

        #region IBaseCustomDrawnViolation methods...
        /// <summary>
        /// The custom rectangle is a wrapper value read and written by value, and the involved
        /// primitives come back in a container.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
        #endregion IBaseCustomDrawnViolation methods...

        #region ICenteredCustomDrawnViolation methods...
        #endregion ICenteredCustomDrawnViolation methods...

        #region IDiffPairsViolation methods...
        #endregion IDiffPairsViolation methods...

        #region Viol methods
        /// <summary>
        /// The waive getters answer with one-byte booleans, and the waived info travels as an
        /// interface reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetIsWaived();
        uint GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Description();
        /// <summary>
        /// The two sub-polygon indices are separate ints with their own getters and setters.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);

        // The named "Init methods" on the violation and rule primitives cannot be reconciled in the existing AD17 code.
        // This method sets only the fields not set by the names Init methods that take the primitive objects as arguments.
        void Init_IViolationImplementation();

        /// <summary>
        /// UpdateDisplayForAssociatedPrimitives takes no arguments, while the WithParams form takes
        /// the two primitives explicitly.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitives();

        /// <summary>
        /// Used by Via Shove.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// IsViolationUnary reports a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_SpecificDetailsString();
        void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// RemovePrimitiveFromViolation takes the primitive as an [In] interface reference and
        /// returns nothing.
        /// </summary>
        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        /// <summary>
        /// IsTheSameViolation takes another violation through its violation interface rather than
        /// as a general primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive are separate slots, each
        /// taking one primitive.
        /// </summary>
        void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The bounding rectangle here is read and written by value, and it is a separate slot from
        /// the custom rectangle.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// The circle radius is an int, and the location a point wrapper passed by value.
        /// </summary>
        int GetProperty_CircleRadius();
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([In] int argValue);
        void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// This four-argument initializer adds the per-layer polygon wrapper after the rule and the
        /// two primitives.
        /// </summary>
        void InitAfterCreation_IDiffPairsViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2,
            [In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation argUncoupledPolys);
        /// <summary>
        /// The display polygons are a per-layer wrapper interface reference that can be read and
        /// replaced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation GetProperty_ViolDisplayPolygons();
        void SetProperty_ViolDisplayPolygons([In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation argValue);
        #endregion Viol methods

        #region IDaisyChainStubViolation methods...
        /// <summary>
        /// This initializer has the same four-argument list as the one above but its own slot;
        /// being last in the body, it holds the final vtable slot, so members added before it would
        /// shift every later slot.
        /// </summary>
        void InitAfterCreation_IDaisyChainStubViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2,
            [In, MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToGPCPolygonWrapperImplementation argUncoupledPolys);
        #endregion IDaisyChainStubViolation methods...
        #endregion IDaisyChainStubViolation methods...
    }
}
#pragma warning restore CA1401
