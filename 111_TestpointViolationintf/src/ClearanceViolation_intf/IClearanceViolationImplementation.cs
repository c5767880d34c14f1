/*
 * Declares the COM contract, bound to a fixed interface ID, through which callers reach one
 * clearance-violation object. It is a long flat list of state getters and setters and operations,
 * and its final region holds the members specific to clearance violations: arrow and V lines, item
 * names and types, rule value, gap and violation points. The interface derives from IUnknown
 * rather than IDispatch, so callers bind by vtable slot and the order of declarations is the
 * binary layout. Values cross as one-byte bools, BSTR strings, COM interface pointers,
 * pointer-sized integers and by-reference ints for results with several parts.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces;
using Dxp.Interfaces.DM.Pcb01;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using Melnotro.Edp.Classes;


#nullable enable

namespace ClearanceViolation_intf
{
    /// <summary>
    /// InterfaceIsIUnknown gives an early-bound vtable: the three IUnknown slots, then each member
    /// of this body in declaration order, with no IDispatch. The Guid is the interface ID. Changing
    /// it, or inserting, removing or reordering members, makes existing callers land on the wrong
    /// slot. Under .NET COM interop the listed base interfaces contribute no slots to this vtable,
    /// so a member that vtable callers need must be declared in this body.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1670e6b3-58aa-5419-ba97-6e24ace3dad2")]
    public interface IClearanceViolationImplementation :
        BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation,
        BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation,
        GenericViolation_intf.IViolationImplementation,
        AbstractViolation_intf.IAbstractViolationImplementation,
        Datalib0_intf.IPrimitiveImplementation,
        ContainedObject_intf.IContainedObjectImplementation,
        BaseImplementation_intf.IBaseImplementation
    {               
        /// <summary>
        /// Returns a pointer-sized nint, so the same declaration matches native pointers in both
        /// 32-bit and 64-bit processes; SetNativeWrapper writes the matching value.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        /// <summary>
        /// The value is typed as object and marshaled with UnmanagedType.Interface, which for
        /// object acts like IUnknown. The caller gets a bare IUnknown and must cast or
        /// QueryInterface for any specific interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// The flag crosses as one byte because of UnmanagedType.I1, where 0 is false and any other
        /// value is true. Without it, COM interop would default to the two-byte VARIANT_BOOL, where
        /// true is -1, and a native side reading one byte would misread it. Every bool in this
        /// interface carries the same attribute.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The state comes back typed as the contained-object base interface, not as this
        /// interface. A caller that needs clearance-violation members on it must cast or
        /// QueryInterface first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        /// <summary>
        /// The quad-tree node is an opaque pointer-sized value. Being an nint rather than an
        /// interface, it is not reference-counted by COM, and nothing in the declaration says who
        /// owns what it points to.
        /// </summary>
        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] nint argValue);

        /// <summary>
        /// C# cannot overload on return type alone, so the copy typed to the primitive interface is
        /// a separate member, Replicate_IPrimitiveImplementation, declared further down with the
        /// same TCopyMode argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target argP is an object the caller already holds and passes in. The copy mode is an
        /// enum passed by value as its underlying integer.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// Of the four state-stack members, only PushState takes a copy mode. PopState and
        /// ClearLastState take no arguments at all.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();
        
        /// <summary>
        /// The rectangle comes back as four by-reference ints, not as a struct. C# requires each
        /// variable to be definitely assigned before the call, for example all four set to 0, and
        /// the callee writes through the four pointers. Get_BoundingRectangle, next, returns a
        /// single TCoordRectWrapper instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// Overloaded with the next member. Each overload takes its own vtable slot in declaration
        /// order, so a native caller chooses the overload by slot, not by argument list. In an
        /// exported type library the second name gets a decoration to keep names unique.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses by value as the 16-byte GUID structure, in both the getter and
        /// SetGuid.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([In]System.Guid argGuid);

        /// <summary>
        /// The three bit-field masks have different widths: 16, 8 and 16 bits. A wider value needs
        /// an explicit cast that drops its high bits; for example (byte)0x1FF gives 0xFF, so bit 8
        /// is lost before the call.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);
        
        /// <summary>
        /// The memory slot is a plain int index. The declaration puts no range on argMemoryIndex;
        /// the setter below takes the same index followed by the one-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Read-only here: unlike InBackground just below it, WasInBoard has no setter in this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// The first bit-field getter lacks the GetState_ prefix that the getters for fields 2 and
        /// 3 carry. The getters' widths match the setter masks above: ushort, byte, ushort.
        /// </summary>
        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag are ushort and range from 0
        /// to 65535. A caller that computes them as int must narrow explicitly, so 65536 becomes 0
        /// after an unchecked cast.
        /// </summary>
        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// LocalUniqueID is an unsigned 32-bit value with a getter only; no setter is declared for
        /// it.
        /// </summary>
        uint GetState_LocalUniqueID();

        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] ushort argValue);

        void SetState_vTag([In] ushort argValue);

        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// These Direct mask accessors are separate slots from the accessors without the Direct
        /// suffix that follow GetProperty_DMPrimitive. The signatures match pairwise, so a caller
        /// tells them apart by name alone.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        
        /// <summary>
        /// Returns the data-model primitive interface from the PCBDataModel namespace, the same
        /// type that Init and the second InitAfterCreation accept as their argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();
        
        /// <summary>
        /// In this non-Direct group all six getters come first and all six setters follow in the
        /// same order. None of these setters marks its value with [In], which for by-value
        /// parameters changes nothing.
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
        /// Seven Enabled getters, one plain and six suffixed, are followed by seven setters in the
        /// same order. Each moves a single one-byte flag and takes no context argument.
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

        void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// DynamicDraw and, after UniqueID, DrawAsPreview use a Get_/Set_ prefix with no State or
        /// Property part, unlike most pairs here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The string crosses as a BSTR. On return the marshaler builds a managed string and frees
        /// the native BSTR. For the setter it allocates a temporary BSTR and frees it after the
        /// call, so neither side keeps the other's buffer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// A double, 8 bytes, by value in both directions, unlike most numeric state in this
        /// interface, which is int.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        /// <summary>
        /// The pad owner is exchanged as a primitive interface pointer. The getter's return carries
        /// the Interface marshaling so the caller receives a COM reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// TObjectId is read only; no setter for it is declared in this interface.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        /// <summary>
        /// This setter and many below carry no [In]. For a by-value bool that changes nothing,
        /// because by-value parameters are already in-only.
        /// </summary>
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// TV7_LayerWrapper is passed and returned by value, with no MarshalAs, in both directions.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Both the error colour and the DRC state are read-only here; the colour is a uint and the
        /// declaration does not define its layout.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The percent-mode flags are bools and the percentages are doubles. The automatic and
        /// manual paste-mask sets repeat the same pattern of two flags and one double each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        /// <summary>
        /// The OperState accessors that follow come in get/set pairs, each getter declared
        /// immediately before its setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Selection-memory flags come back as one byte. This is separate from the per-index
        /// GetProperty_InSelectionMemory above, which takes an int index.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Another raw pointer-sized value, like vQuadTreeNode. It is not reference-counted, so its
        /// target's lifetime is not tied to this object through COM.
        /// </summary>
        nint GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(nint argValue);

        /// <summary>
        /// Preview colour is a uint, and preview opacity is a 4-byte single-precision float rather
        /// than the 8-byte double used for the mask percentages.
        /// </summary>
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Five group pointers follow, for vPolygon, vComponent, vCoordinate, vDimension and
        /// vLibComponent, each as a getter/setter pair. vNet's pair appears separately, after the
        /// VNext/VPrev/VTail setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// FFPGAPin is a pointer-sized nint, not an interface, so no COM reference counting applies
        /// to it.
        /// </summary>
        nint GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(nint argValue);

        /// <summary>
        /// SubPolyIndex is a signed int. GetSubPolyIndex1 and GetSubPolyIndex2 near the end of the
        /// file are separate slots.
        /// </summary>
        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Timestamps are unsigned 32-bit values. In an unchecked context 4294967295 + 1 wraps to
        /// 0, so ordering two timestamps by a plain comparison fails once a value has wrapped.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations container is exchanged as a container interface pointer. Any change to
        /// the container is seen by every holder of that pointer, because the object is shared, not
        /// copied.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared union is an RT_PCB interface, while its owner, set just below, is a primitive
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The VNext, VPrev and VTail getters are declared before GetProperty_3DData, and their
        /// setters after it. This interleaving is part of the slot layout and must be kept as is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// UnionIndex is a signed int. CreationTimestamp follows as another uint with the same wrap
        /// behaviour as the deletion and touch timestamps.
        /// </summary>
        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// The keepout restriction set is passed by value. Get_KeepoutEnabled, after it, is
        /// read-only.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Set takes an index and a one-byte result. Get reports through its own return value and
        /// also through argExpressionResult. Because that parameter is out, the caller may pass an
        /// unassigned variable, and the marshaler copies the byte back after the call.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// Clear takes no index and returns a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad-shape export and import share one signature, a parameter-list interface
        /// passed in. Either side may fill or read the list it points to.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init takes the same data-model primitive as the second InitAfterCreation overload, but
        /// it is a different slot with a different name.
        /// </summary>
        void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// BeginModify, EndModify, CancelModify and EndCancelModify each have a Check-prefixed
        /// counterpart with the same parameters. The Check forms are declared in a different order:
        /// Begin, Cancel, EndOrCancel, End. The first bool of EndCancelModify is named
        /// argDoFinishModify, and its counterpart is argIsFinishModify.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// The event data travels as a raw pointer-sized value with no type. Caller and callee must
        /// agree on what it points to and on who frees it, because the marshaler does neither.
        /// </summary>
        void EndModify([In] nint argEventData);

        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] nint argEventData);

        /// <summary>
        /// This copy is typed to the primitive interface; Replicate near the top takes the same
        /// argument and is typed to the contained-object interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// The location is reachable as one TCoordPointWrapper or as separate int x and y. The
        /// split accessors are spelled with a lower-case s, as in Getstate_x and Setstate_x.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// Hit-test and drag-test coordinates are 32-bit ints passed by value, so a point outside
        /// the int range cannot be expressed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// Five more rectangle queries follow, with the same four-ref-int shape as
        /// GetState_BoundingRectangle. Each needs initialised variables from the caller.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// This rectangle query alone takes a layer, by value before the four ref coordinates, and
        /// returns a one-byte flag alongside them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share a signature. Each takes the graphical
        /// interface as a bare IUnknown object and returns a TChangeScope. PreProcess and
        /// PostProcess, declared on either side of Execute, take nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        /// <summary>
        /// The name is spelled IsRedundent, and callers by name must match that spelling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// Registration comes in pairs. The primary-warehouse pair takes no argument, while the
        /// spatial-warehouse pair takes the board as a primitive interface.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The collection is passed by reference to an interface pointer. The callee may store a
        /// different object into the caller's variable, so after the call the caller must use the
        /// variable's new value and not a copy taken earlier. The InRect variants add a rectangle
        /// by value after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The query point goes in by value, and the result comes back through the ref ints with a
        /// one-byte flag. ClosestAnchor_Index returns one ref int index instead of two coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        /// <summary>
        /// AnchorIndexToCoord takes an index from ClosestAnchor_Index's form and returns
        /// coordinates through two ref ints plus a flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// Both members take a parameter-list interface and return a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Positions and offsets are 32-bit ints, and angles are doubles. SetState_RotateAroundXY
        /// takes the pivot ints before the angle.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SwapToOtherSide and Mirror have identical signatures, an int axis and a
        /// TMirrorOperation, so only the slot distinguishes them to a native caller.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Each of the identifier, descriptor, detail and handle strings returns a BSTR that the
        /// marshaler frees after copying.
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
        /// Import/Export pairs exist unversioned and for versions 3, 4, 6 and 7. The version 3 pair
        /// is declared after RequiredParamterSpace, out of numeric order, and that order is part of
        /// the slot layout.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The name is spelled RequiredParamterSpace; it returns an int.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Only this export returns a one-byte flag; every other Export_ToParameters variant
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The flag is named argAplyExtendData and the result is a primitive interface.
        /// RevertPadTransformation, next, takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for one mask layer. HasMaskExpansion asks the same layer a
        /// yes/no question.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// [In] applies to the container pointer, not to the container. Additions the callee makes
        /// go into the shared object the caller holds. The two bools follow as single bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated values from here to the plane connect style are read-only; no setters are
        /// declared for them.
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

        /// <summary>
        /// These two take opposite types. The first takes a percentage as a double and returns an
        /// int expansion; the second takes an int expansion and returns a double percentage. Both
        /// take the layer first.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots with the same one-byte
        /// argument.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// From here to IsAssyTestPoint_Bottom, each flag is a getter followed directly by its
        /// setter taking argB. The names in a pair do not always match: the DRCError getter pairs
        /// with SetRealTimeDRCError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();

        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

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

        /// <summary>
        /// IsGroup and, further on, IsSmartUnion have no setters. IsKeepout is paired with
        /// SetIsKeepout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();

        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();

        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The In* flags, Board through PolygonUnshelving, follow the same getter-then-setter
        /// pattern, each moving one byte.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        /// <summary>
        /// IsSaveable takes the required file-format version by value and returns a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, but the
        /// differential pair comes back as a primitive interface.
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
        /// The board origin is read as two separate ints; no setter is declared here.
        /// </summary>
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded returns a flag, and CreateHandle and DestroyHandle take no arguments and
        /// return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// Eight by-value arguments, in order: a one-byte enable flag, a uint colour, a float
        /// opacity, two ints and three floats. Adjacent arguments of the same type, such as argSX
        /// and argSY, are swapped silently if transposed.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The net list is an [In] container pointer. Any entries the callee adds are visible to
        /// the caller, because the container is shared, not copied.
        /// </summary>
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The TryReplaceLayer members order their arguments differently. ByKind and ByKindMap put
        /// the map first and the board last. ByLayer puts the board first, takes an ILayersMap, and
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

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
        /// ExpandPrimitive receives a procedure interface from the caller, which the callee may
        /// call back through.
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// The rule is exchanged as a primitive interface, while GetRuleKind returns the TRuleKind
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();

        void SetRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);

        RT_PCB.TRuleKind GetRuleKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void DoCrossProbe();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();

        /// <summary>
        /// The highlight manager goes in as an interface pointer, followed by a one-byte masking
        /// flag. The interface-name suffix separates this member from HighLight and DoHighlight.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In][MarshalAs(UnmanagedType.I1)] bool argMasking);

        void MakeViolationLayerCurrent();

        /// <summary>
        /// The rule set is passed by reference so it is not copied onto the stack. [In] tells the
        /// marshaler not to copy it back, so changes the callee makes are not guaranteed to reach
        /// the caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive share one
        /// signature, a single primitive pointer in and nothing returned.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// This takes the rule and two primitives as three interface pointers. It is distinct from
        /// both InitAfterCreation overloads and from the clearance initialisers at the end, and
        /// each has its own slot.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
        /// GetState_Primitive2 further down, which have the same return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

        void SetPrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        void SetPrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        /// <summary>
        /// The custom rectangle's getter and setter are split by GetInvolvedPrims, and that order
        /// is part of the layout.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// Waiveable and waived are read-only flags, while the waived info has both a getter and a
        /// setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();

        uint GetViolationColor();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

        void SetWaivedInfo([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);

        /// <summary>
        /// The setter is declared before the getter here, the reverse of most pairs.
        /// </summary>
        void SetState_Description([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        int GetSubPolyIndex1();

        int GetSubPolyIndex2();

        void SetSubPolyIndex1(int argValue);

        void SetSubPolyIndex2(int argValue);

        void Init_IViolationImplementation();

        void UpdateDisplayForAssociatedPrimitives();

        /// <summary>
        /// This form takes two primitives explicitly, while UpdateDisplayForAssociatedPrimitives
        /// above takes none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();

        void DoHighlight();

        /// <summary>
        /// Both description members take one primitive and return a BSTR that the marshaler frees
        /// after copying.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void RemovePrimitiveFromViolation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        /// <summary>
        /// This compares against another violation, passed through the generic violation interface,
        /// not this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

        void ReplacePrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ReplacePrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The bounding rectangle is a TCoordRectWrapper by value. These slots are separate from
        /// the CustomRect pair and from Get_BoundingRectangle.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();

        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// GetProperty_Location and SetProperty_Location are separate slots from GetState_Location
        /// and SetState_Location, although both use TCoordPointWrapper.
        /// </summary>
        int GetProperty_CircleRadius();

        RT_PCB.TCoordPointWrapper GetProperty_Location();

        void SetProperty_CircleRadius([In] int argValue);

        void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
        
        #region Clearance Violation

        /// <summary>
        /// The two clearance initialisers differ only by argGap, which the second one inserts after
        /// argPrim2. They are separate slots, so a native caller picks one by slot. The first takes
        /// no gap at all. In both, the hole-clearance flag comes last as one byte.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);

        void InitAfterCreation_IClearanceViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);

        /// <summary>
        /// Each arrow line is a TCoordLine by value, while each V line is a point-array interface
        /// pointer.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();

        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();

        RT_PCB.TCoordLine GetProperty_2NdArrowLine();

        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSameNet();

        /// <summary>
        /// IsShort is read-only, whereas IsSameNet has a setter declared after the getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsShort();

        /// <summary>
        /// Item names are BSTRs and item types are TMatrixItemType values. Their setters appear
        /// later, in the same order: name 1, name 2, type 1, type 2.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName1();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName2();

        RT_PCB.TMatrixItemType GetProperty_ItemType1();

        RT_PCB.TMatrixItemType GetProperty_ItemType2();

        int GetProperty_RuleValue();

        /// <summary>
        /// The text angle is a double, and the text location is a point wrapper. Neither has a
        /// setter.
        /// </summary>
        double GetProperty_TextAngle();

        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();

        /// <summary>
        /// The getter is spelled ValueIsIntit, and its setter, with the same spelling, is declared
        /// near the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();

        /// <summary>
        /// The violation text is a read-only BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();

        /// <summary>
        /// The setter is declared among the other setters, and its getter comes after them.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_IsSameNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_ItemName1([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_ItemName2([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);

        void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);

        void SetProperty_RuleValue([In] int argValue);

        /// <summary>
        /// The violation points are set here as point wrappers by value. They can also arrive as
        /// argViolPt1 and argViolPt2 through either clearance initialiser.
        /// </summary>
        void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);

        void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();

        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();

        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();

        void SetProperty_ValueIsIntit([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The gap is read-only. The only other gap input in this interface is argGap of the second
        /// clearance initialiser.
        /// </summary>
        int GetProperty_Gap();

        int GetProperty_TextHeight();

        /// <summary>
        /// The actual clearance is a double, while the gap and rule value in this region are ints.
        /// </summary>
        double GetState_ActualClearance();

        #endregion
    }
}
