/*
 * Declares one COM-callable contract for a violation object that relates two primitives. It joins
 * the members of nine listed base interfaces with its own 3D point and box accessors at the end.
 * Native and .NET code reach each other through it by vtable slot, not by name. The type
 * attributes fix the interface's identity and make it an IUnknown-based vtable, and each
 * parameter's MarshalAs setting fixes the bytes that cross the boundary. Wrapper-pointer members
 * let each side hold the other's object, and the many Get/Set pairs move state one value at a
 * time.
 */
using System;

using System.Runtime.InteropServices;

namespace ComponentClearanceViolation_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM even when the assembly hides types by default. The
    /// Guid becomes its IID, so QueryInterface from native code matches only this exact value, and
    /// changing it cuts off every existing caller. InterfaceIsIUnknown gives a plain IUnknown
    /// vtable with no IDispatch, so callers bind early by slot position and name-based scripting
    /// clients cannot call it. Under COM interop the vtable holds only the members declared in this
    /// interface, in declaration order, not those of the listed base interfaces. Inserting,
    /// removing or reordering a member shifts every later slot.
    /// </summary>
    [ComVisible(true)]
    [Guid("4976b3d1-016e-5bcf-8aa8-142825da07ad")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentClearance1ViolationImplementation : IComponentClearanceViolationImplementation, ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// IntPtr crosses the boundary untouched. The runtime neither adds a reference to this
        /// pointer nor releases it, so whatever it points to is managed entirely by the rules of
        /// the code that produced it.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// The argument arrives as a bare pointer, and passing IntPtr.Zero hands the callee a null
        /// pointer. The marshaler does no validation or lifetime tracking on either this setter or
        /// the matching getter.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// Because an object return is marked UnmanagedType.Interface, it travels as an IUnknown
        /// pointer. Managed callers get back either a runtime wrapper or the original managed
        /// object, which they must cast to a concrete interface before use. A null pointer comes
        /// back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// With [In], the reference is marshaled only toward the callee. Under COM reference
        /// counting rules, a native receiver that keeps the pointer beyond the call must add its
        /// own reference first.
        /// </summary>
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In]  object argValue);

        /// <summary>
        /// Without this attribute, a bool in a COM interface method marshals as a two-byte
        /// VARIANT_BOOL in which true is -1. UnmanagedType.I1 instead makes it one byte: 0 is false
        /// and any nonzero byte is true, so a native 1 arrives as true. The same rule applies to
        /// every bool parameter and return marked I1 in this interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)]  bool argDestroyNativeWrapper);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The quad tree node is handled as an opaque native pointer by both the getter and the
        /// setter below. Managed code can store or compare the value but must not dereference it or
        /// assume it stays valid.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In]  System.IntPtr argValue);

        /// <summary>
        /// Replicate hands back an interface reference, while CopyTo writes into a target that the
        /// caller supplies as an [In] argument. Both take the same copy-mode enum, which passes by
        /// value as its underlying integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        void CopyTo([MarshalAs(UnmanagedType.Interface), In]  ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// Each ref int is passed as a pointer to a 32-bit integer. C# requires the caller to
        /// assign all four before the call, and after it they hold whatever the callee wrote. For
        /// example, with int lx = 0, ly = 0, hx = 0, hy = 0, any output the implementation leaves
        /// untouched stays 0. Get_BoundingRectangle returns one wrapper value instead of four
        /// outputs.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// These two overloads occupy separate vtable slots in declaration order. When they are
        /// exported to a type library, the second one receives a decorated name, so native callers
        /// distinguish them by slot and never by the shared C# name.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The System.Guid here is returned and accepted by value as a 16-byte structure. It is
        /// unrelated to the interface's own IID set in the Guid attribute above.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([In]  System.Guid argGuid);

        /// <summary>
        /// The three mask setters differ in width: fields 1 and 3 take 16 bits and field 2 takes 8,
        /// and the getters further down return the same widths. A mask such as 0x1FF fits field 1
        /// or 3 as is. For field 2 it needs an explicit cast, which keeps only the low byte 0xFF.
        /// </summary>
        void SetBitField1(System.UInt16 argMask);

        void SetBitField2(System.Byte argMask);

        void SetBitField3(System.UInt16 argMask);

        /// <summary>
        /// The memory index passes as a signed 32-bit value, negatives included. The interface
        /// itself imposes no range on it, for either the getter or the setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);

        void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions. On the setter,
        /// [In] means the callee receives the pointer for the duration of the call only, unless it
        /// adds a reference of its own.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In]  RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// Unlike the other two bit-field getters, this one carries no State_ prefix. Names do not
        /// affect slot binding, so only the widths must match the setters: 16, 8 and 16 bits.
        /// </summary>
        System.UInt16 GetBitField1();

        System.Byte GetState_BitField2();

        System.UInt16 GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit value, while vIndex and vTag are 16-bit unsigned. Their
        /// setters therefore accept only 0 to 65535, and an int cast without checking wraps, so
        /// 65536 arrives as 0.
        /// </summary>
        System.Int32 GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// The unique ID is unsigned 32-bit. Any value above Int32.MaxValue reads as negative if
        /// cast to int; for example, 0x80000000 becomes -2147483648.
        /// </summary>
        System.UInt32 GetState_LocalUniqueID();

        System.UInt16 GetState_vIndex();

        System.UInt16 GetState_vTag();

        void SetState_IndexForSave([In]  System.Int32 argValue);

        void SetState_vIndex([In]  System.UInt16 argValue);

        void SetState_vTag([In]  System.UInt16 argValue);

        void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        /// <summary>
        /// The ...Direct mask accessors and the plain mask accessors further down are separate
        /// slots with matching types. Which one a caller uses decides which implementation runs,
        /// and this interface states no relation between their values.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In]  RT_PCB.TMaskExpansionMode argValue);

        System.Int32 GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In]  System.Int32 argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In]  RT_PCB.TMaskExpansionMode argValue);

        System.Int32 GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In]  System.Int32 argValue);

        /// <summary>
        /// The data-model primitive returned here is the same interface type that Init and the
        /// second InitAfterCreation overload accept, so callers can pass it along without
        /// conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        System.Int32 GetState_PasteMaskExpansion();

        System.Int32 GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        System.Int32 GetState_SolderMaskExpansion();

        System.Int32 GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        void SetState_PasteMaskExpansion(System.Int32 argValue);

        void SetState_PasteMaskManualExpansion(System.Int32 argValue);

        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(System.Int32 argValue);

        void SetState_SolderMaskManualExpansion(System.Int32 argValue);

        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Enabled comes in a plain form, a _Direct form and five v-suffixed forms, each a separate
        /// getter and setter of one-byte bools. The interface declares no link among them, so
        /// setting one says nothing here about the others.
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

        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        /// <summary>
        /// A returned BSTR is copied into a managed string and then freed by the marshaler, and a
        /// null BSTR comes back as null. On the setter, the string is copied into a BSTR that lives
        /// only for the call, so a native callee that keeps it must make its own copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In]  string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        /// <summary>
        /// The propagation delay crosses as an 8-byte double. The interface states no unit for it.
        /// </summary>
        System.Double GetState_PropagationDelay();

        void SetState_PropagationDelay([In]  System.Double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]  bool argValue);

        /// <summary>
        /// The layer wrapper carries no MarshalAs attribute, so the default marshaling for its type
        /// applies in both the getter and the setter.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        System.UInt32 GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        /// <summary>
        /// Unlike many setters here, these paste-mask flag setters omit [In]. For a by-value bool
        /// that changes nothing, because inbound is already the default direction.
        /// </summary>
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]  bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        /// <summary>
        /// Percentages cross as doubles, and the interface states no unit or range for them.
        /// </summary>
        System.Double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In]  System.Double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        System.Double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In]  System.Double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]  bool argValue);

        System.Byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(System.Byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node, like FFPGAPin further down, is a raw pointer that the runtime does
        /// not track. The native side alone owns what it addresses.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        System.UInt32 GetOperState_PreviewColor();

        void SetOperState_PreviewColor(System.UInt32 argValue);

        /// <summary>
        /// Opacity is a 4-byte float. Assigning a double needs an explicit cast, which rounds: 0.5
        /// survives exactly, while 0.1 becomes the nearest float.
        /// </summary>
        System.Single GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(System.Single argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IGroupImplementation argValue);

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        System.Int32 GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(System.Int32 argValue);

        /// <summary>
        /// Deletion, touch and creation timestamps are unsigned 32-bit values. Compare them as
        /// uint, because a cast to int turns values above Int32.MaxValue negative.
        /// </summary>
        System.UInt32 GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(System.UInt32 argValue);

        System.UInt32 GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(System.UInt32 argValue);

        /// <summary>
        /// The violations container crosses as an interface pointer, and a null return comes back
        /// as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In]  AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In]  RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The VNext, VPrev and VTail getters come before the 3D data getter, and their setters
        /// come after it. This interleaving is part of the slot numbering and must be preserved.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IGroupImplementation argValue);

        System.Int32 GetOperState_UnionIndex();

        void SetOperState_UnionIndex(System.Int32 argValue);

        System.UInt32 GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(System.UInt32 argValue);

        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In]  RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Set takes an index and a one-byte result. Get returns a one-byte bool and also writes
        /// the result through an out parameter, which is passed as a pointer to one byte and copied
        /// back after the call. C# lets the caller pass an unassigned variable for it, so callers
        /// should read both values.
        /// </summary>
        void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)]  bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out  bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Init([MarshalAs(UnmanagedType.Interface), In]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify members come in plain and Check... forms that take push and pop flags.
        /// EndModify and CheckEndModify pass event data as a raw pointer that must stay valid
        /// during the call; the marshaler neither copies nor frees it.
        /// </summary>
        void BeginModify([MarshalAs(UnmanagedType.I1), In]  bool argDoPushState);

        void EndModify([In]  System.IntPtr argEventData);

        void CancelModify([MarshalAs(UnmanagedType.I1), In]  bool argDoPopState);

        void EndCancelModify([MarshalAs(UnmanagedType.I1), In]  bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In]  bool argDoPopState);

        void CheckBeginModify([MarshalAs(UnmanagedType.I1), In]  bool argDoPushState);

        void CheckCancelModify([MarshalAs(UnmanagedType.I1), In]  bool argDoPopState);

        void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In]  bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In]  bool argDoPopState);

        void CheckEndModify([In]  System.IntPtr argEventData);

        /// <summary>
        /// The _IPrimitiveImplementation suffix separates this from Replicate, which returns a
        /// contained-object reference. Both take the same copy mode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        RT_PCB.TCoordPointWrapper GetState_Location();

        /// <summary>
        /// These accessors are spelled with a lowercase s, and C# names are case-sensitive, so
        /// callers must use that exact spelling. Renaming them affects only source code, but moving
        /// them shifts every later slot.
        /// </summary>
        System.Int32 Getstate_x();

        System.Int32 Getstate_y();

        void SetState_Location([In]  RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(System.Int32 argx);

        void Setstate_y(System.Int32 argy);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);

        System.Int32 ViolationCount();

        /// <summary>
        /// These bounding-rectangle variants share the four-ref pattern described above. The
        /// _OnLayer form also returns a one-byte bool alongside its four outputs.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface argument is an object marshaled as IUnknown. Import_FromUser and
        /// Import_FromUser_Execute both return a change-scope enum. PreProcess, Execute and
        /// PostProcess are separate slots, and the interface itself enforces no order among them.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In]  object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In]  object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// A ref interface argument is a pointer to an interface pointer. The callee may replace
        /// the reference, and the caller's variable is updated after the call. It must be assigned
        /// beforehand, and null is allowed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]  RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]  RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// Query coordinates go in by value and results come back through ref ints. Each of these
        /// members also returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref int argAnchorX, ref int argAnchorY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(System.Int32 argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Moves and rotation centers take 32-bit coordinates, while rotation angles are doubles.
        /// </summary>
        void FreeRotate(System.Int32 argx, System.Int32 argy);

        void MoveByXY(System.Int32 argx, System.Int32 argy);

        void FastMoveByXY(System.Int32 argx, System.Int32 argy);

        void MoveToXY(System.Int32 argx, System.Int32 argy);

        void SetState_RotateBy(System.Double argRotationAngle);

        /// <summary>
        /// The mirror and swap members take an Int32 axis followed by a mirror-operation enum, both
        /// passed by value.
        /// </summary>
        void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In]  RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// The versioned import and export slots run unversioned, 4, 6, 7, then
        /// RequiredParamterSpace, then 3. This is slot order, not numeric order. Of the exports,
        /// only Version3 returns a bool.
        /// </summary>
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        System.Int32 RequiredParamterSpace();

        void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The argument name is used as it stands. The result crosses as an interface reference,
        /// and RevertPadTransformation takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]  bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// Touching primitives go into a caller-supplied container passed [In]. The two trailing
        /// one-byte flags are positional, so swapping them still compiles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In]  AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In]  bool argIsLastState, [MarshalAs(UnmanagedType.I1), In]  bool argTreatViasAsTracks);

        void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In]  AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Each Calculated getter takes no arguments and returns a single value: an int, a topology
        /// or connect-style enum, or a one-byte bool.
        /// </summary>
        System.Int32 GetState_Calculated_RoutingMinWidth();

        RT_PCB.TNetTopology GetState_Calculated_Topology();

        System.Int32 GetState_Calculated_RoutingViaWidth();

        System.Int32 GetState_Calculated_ReliefConductorWidth();

        System.Int32 GetState_Calculated_ReliefEntries();

        System.Int32 GetState_Calculated_ReliefAirGap();

        System.Int32 GetState_Calculated_PasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();

        System.Int32 GetState_Calculated_SolderMaskExpansion();

        System.Int32 GetState_Calculated_PowerPlaneClearance();

        System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();

        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <summary>
        /// These two members convert in opposite directions, and the Int32 expansion cannot hold
        /// fractions. A percentage that maps to, say, 12.6 units therefore comes back as a whole
        /// number, and converting that number back yields the percentage for the integer rather
        /// than the original double.
        /// </summary>
        System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);

        System.Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField each take one bool but are separate slots,
        /// and the interface does not say how they differ.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]  bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// From here on, flags appear as a getter named by the flag and a Set-prefixed setter. Each
        /// value crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();

        void SetEnableDraw([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        void SetTearDrop([MarshalAs(UnmanagedType.I1)]  bool argB);

        /// <summary>
        /// Tenting, paste, test point and assembly test point each have separate top and bottom
        /// pairs, plus a combined tenting pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        void SetIsTenting([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();

        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();

        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();

        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();

        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();

        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();

        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();

        void SetIsKeepout([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();

        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        void SetTempLocked([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();

        void SetInBoard([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();

        void SetInPolygon([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();

        void SetInComponent([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();

        void SetInNet([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();

        void SetInCoordinate([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();

        void SetInDimension([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();

        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]  bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        /// <summary>
        /// The required file version passes by value as an enum, and the answer comes back as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        System.UInt32 GetHighLightColor();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The board origin is returned as two separate 32-bit values rather than one point.
        /// </summary>
        System.Int32 GetBoardOriginX();

        System.Int32 GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// This setter takes eight positional arguments: a one-byte flag, a 32-bit color, a float
        /// opacity, two ints and three floats. Because argSX, argSY and argSZ share a type,
        /// swapping them compiles silently; C# named arguments guard against that.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)]  bool argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);

        void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In]  AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// The comparison partner crosses as an interface pointer and the result as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The kind-based replacements return a one-byte bool, while the layer-map form returns
        /// nothing. Note that the layer-map form takes the board first, whereas the others take it
        /// last.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In]  RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In]  RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In]  RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPad);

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
        /// The procedure object crosses as an interface pointer that is valid for this call.
        /// </summary>
        void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();

        void SetRule([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argRule);

        RT_PCB.TRuleKind GetRuleKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In]  string argValue);

        void DoCrossProbe();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();

        /// <summary>
        /// The _IAbstractViolationImplementation suffix keeps this highlight member apart from the
        /// parameterless HighLight declared earlier.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([MarshalAs(UnmanagedType.Interface), In]  HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [MarshalAs(UnmanagedType.I1), In]  bool argMasking);

        void MakeViolationLayerCurrent();

        /// <summary>
        /// The rule set is passed by reference, but [In] restricts marshaling to the inbound
        /// direction. If the layout has to be copied, changes the callee makes are not copied back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In]  ref RT_PCB.TRuleSet argRuleKindSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

        void ClearAndRemoveLinkFromRelatedPrimitive([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void UnlinkPrimitive([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void LinkToPrimitive([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In]  RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Suffixes like _IViolationImplementation keep same-named members of different base
        /// interfaces in distinct slots. This one takes a rule and two primitives.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

        void SetPrimitive1([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim);

        void SetPrimitive2([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim);

        RT_PCB.TCoordRectWrapper GetCustomRect();

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([In]  RT_PCB.TCoordRectWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();

        System.UInt32 GetViolationColor();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

        void SetWaivedInfo([MarshalAs(UnmanagedType.Interface), In]  RT_PCB.IPCB_WaivedViolationInfo argInfo);

        void SetState_Description([MarshalAs(UnmanagedType.BStr), In]  string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        /// <summary>
        /// SubPolyIndex1 and SubPolyIndex2 are separate slots from the single OperState
        /// SubPolyIndex declared earlier.
        /// </summary>
        System.Int32 GetSubPolyIndex1();

        System.Int32 GetSubPolyIndex2();

        void SetSubPolyIndex1(System.Int32 argValue);

        void SetSubPolyIndex2(System.Int32 argValue);

        void Init_IViolationImplementation();

        void UpdateDisplayForAssociatedPrimitives();

        void UpdateDisplayForAssociatedPrimitivesWithParams([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive1, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();

        void DoHighlight();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void RemovePrimitiveFromViolation([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        /// <summary>
        /// The other violation crosses as a generic violation interface, so any implementation of
        /// that interface can be compared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([MarshalAs(UnmanagedType.Interface), In]  GenericViolation_intf.IViolationImplementation argViolation);

        void ReplacePrimitive1([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ReplacePrimitive2([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void AddInvolvedPrimitive([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

        RT_PCB.TCoordRectWrapper GetBoundingRect();

        void SetBoundingRect([In]  RT_PCB.TCoordRectWrapper argValue);

        System.Int32 GetProperty_CircleRadius();

        RT_PCB.TCoordPointWrapper GetProperty_Location();

        void SetProperty_CircleRadius([In]  System.Int32 argValue);

        void SetProperty_Location([In]  RT_PCB.TCoordPointWrapper argValue);

        /// <summary>
        /// The two overloads differ only by the Int32 gap in fourth position. C# picks between them
        /// by argument count, but native callers pick by slot.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)]  bool argIsHoleClearanceViolation);

        void InitAfterCreation_IClearanceViolationImplementation([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim2, System.Int32 argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)]  bool argIsHoleClearanceViolation);

        /// <summary>
        /// Arrow lines are returned as line values, while the V lines come back as point-array
        /// interface references.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();

        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();

        RT_PCB.TCoordLine GetProperty_2NdArrowLine();

        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSameNet();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsShort();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName1();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName2();

        RT_PCB.TMatrixItemType GetProperty_ItemType1();

        RT_PCB.TMatrixItemType GetProperty_ItemType2();

        System.Int32 GetProperty_RuleValue();

        System.Double GetProperty_TextAngle();

        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();

        /// <summary>
        /// The property name is used as spelled. Its getter and setter are one-byte bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();

        void SetProperty_IsHoleClearanceViolation([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_IsSameNet([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        void SetProperty_ItemName1([MarshalAs(UnmanagedType.BStr), In]  string argValue);

        void SetProperty_ItemName2([MarshalAs(UnmanagedType.BStr), In]  string argValue);

        void SetProperty_ItemType1([In]  RT_PCB.TMatrixItemType argValue);

        void SetProperty_ItemType2([In]  RT_PCB.TMatrixItemType argValue);

        void SetProperty_RuleValue([In]  System.Int32 argValue);

        void SetProperty_ViolationPt1([In]  RT_PCB.TCoordPointWrapper argValue);

        void SetProperty_ViolationPt2([In]  RT_PCB.TCoordPointWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();

        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();

        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();

        void SetProperty_ValueIsIntit([MarshalAs(UnmanagedType.I1), In]  bool argValue);

        /// <summary>
        /// Gap is a 32-bit int while ActualClearance is a double, so comparing them needs a
        /// conversion.
        /// </summary>
        System.Int32 GetProperty_Gap();

        System.Int32 GetProperty_TextHeight();

        System.Double GetState_ActualClearance();

        /// <summary>
        /// The arguments are a rule, two primitives, two 3D points and two boxes, in that order.
        /// Because each point and box shares a type with its partner, swapping Point1 and Point2 or
        /// Box1 and Box2 compiles without error.
        /// </summary>
        void InitAfterCreation_IComponentClearanceViolationImplementation([MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In]  Datalib0_intf.IPrimitiveImplementation argPrim2, Melnotro.Pcb.Common.RT_Geometry.TPoint3D argPoint1, Melnotro.Pcb.Common.RT_Geometry.TPoint3D argPoint2, F3Dutils.TAABBD argBox1, F3Dutils.TAABBD argBox2);

        /// <summary>
        /// The point and box accessors occupy the last slots of the vtable. New members added after
        /// them leave every earlier slot where native callers expect it.
        /// </summary>
        Melnotro.Pcb.Common.RT_Geometry.TPoint3D GetProperty_Point1();

        Melnotro.Pcb.Common.RT_Geometry.TPoint3D GetProperty_Point2();

        void SetProperty_Point1([In]  Melnotro.Pcb.Common.RT_Geometry.TPoint3D argValue);

        void SetProperty_Point2([In]  Melnotro.Pcb.Common.RT_Geometry.TPoint3D argValue);

        F3Dutils.TAABBD GetProperty_Box1();

        F3Dutils.TAABBD GetProperty_Box2();

        void SetProperty_Box1([In]  F3Dutils.TAABBD argValue);

        void SetProperty_Box2([In]  F3Dutils.TAABBD argValue);
    }
}
