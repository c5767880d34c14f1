/*
 * Declares IPermittedLayersViolationImplementation, a COM interface based on IUnknown that has no
 * bodies. Each member is a vtable slot that a COM object fills and that callers on either side
 * invoke by position. The attributes on parameters and return values set how the runtime converts
 * data at the boundary: bools as single bytes, strings as BSTRs, objects and interfaces as
 * reference-counted interface pointers, and IntPtr values passed through as raw pointers. The
 * members fall into get/set pairs for state and flags, geometry queries, parameter-list import and
 * export, modification calls, and links between a violation, its primitives and its rule.
 * Declaration order is part of the contract because it fixes each member's slot.
 */
using System;
using System.Runtime.InteropServices;

using AbstractViolation_intf;
using BaseImplementation_intf;
using Datalib0_intf;
using HighlightManager_intf;
using Coordinates_intf;
using AdditionalPrimitive3DInformation_intf;
using ContainedObject_intf;
using GenericViolation_intf;
using AbstractContainer_intf;

namespace PermittedLayersViolation_intf
{
    #region IPermittedLayersViolationImplementation Interface
    /// <summary>
    /// The Guid is the interface identifier that QueryInterface matches, so changing it means
    /// existing native callers can no longer obtain this interface. InterfaceIsIUnknown gives a
    /// vtable of the three IUnknown slots followed by the members declared in this body, in order,
    /// with no IDispatch part. The base interfaces listed after the colon add no slots to this
    /// native layout, even though C# still lets a caller cast to them.
    /// </summary>
    [ComVisible(true)]
    [Guid("a24ddd62-d145-59a0-94d0-bd7d66147472"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPermittedLayersViolationImplementation : GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        #region Methods

        /// <summary>
        /// This is slot 3, after QueryInterface, AddRef and Release in slots 0 to 2.
        /// SetNativeWrapper is slot 4, and every later member follows in declaration order.
        /// Inserting, deleting or reordering any member therefore shifts every slot after it, and
        /// native callers would reach the wrong method. The IntPtr crosses as a bare pointer-sized
        /// value: the runtime neither converts it nor keeps the memory it points at alive.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// UnmanagedType.Interface applied to object marshals as an IUnknown pointer. The .NET
        /// caller gets back either a runtime-callable wrapper or, if the pointer came from a
        /// managed object, that object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The I1 attribute sends argDestroyNativeWrapper as one byte, 0 for false and 1 for true.
        /// Without it, COM interop would default to a two-byte VARIANT_BOOL in which true is -1,
        /// and the native side would read a different layout. Every bool in this interface carries
        /// the same attribute for the same reason.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node travels both ways as a raw IntPtr. The setter's [In] matches the
        /// default for a by-value argument, and no marshaling copies, frees or tracks what the
        /// pointer refers to.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Replicate returns the IContainedObjectImplementation view, while
        /// Replicate_IPrimitiveImplementation further down returns the IPrimitiveImplementation
        /// view. Both take the same TCopyMode by value, so pick between them by the interface the
        /// caller needs, not by the mode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The destination arrives as argP, an interface pointer the caller already holds. Unlike
        /// Replicate, nothing is returned, so any result is visible only through argP.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are both passed in and written back, in low X, low Y, high X, high Y
        /// order. Passing one variable for two of them would make the writes alias, so use four
        /// distinct locals. Get_BoundingRectangle just below returns a single TCoordRectWrapper
        /// value instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads take two consecutive slots in this order. COM has no
        /// overloading, so native code tells them apart only by slot, and swapping these two lines
        /// would swap which implementation each native call reaches.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as the 16-byte GUID structure. SetGuid's [In] is already
        /// the default direction for a by-value struct.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three setters take 16, 8 and 16 bits. Their getters, GetBitField1,
        /// GetState_BitField2 and GetState_BitField3, return the same widths, so a value read back
        /// fits its setter without a cast. An int argument needs an explicit narrowing cast that
        /// drops the high bits: 0x10001 cast to ushort becomes 0x0001.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The selection-memory index is a plain int with no range declared here.
        /// GetOperState_SelectionMemoryFlags further down is a separate slot that returns a byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// An interface-typed return hands the caller a reference-counted pointer. On the .NET side
        /// it is wrapped, and the count is released when the wrapper is collected or when
        /// Marshal.ReleaseComObject is called on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct getters and setters for paste and solder mask mode and manual expansion are
        /// separate slots from the non-Direct GetState_ and SetState_ members that follow. Nothing
        /// in these declarations ties the two sets together, so don't assume a value written
        /// through one can be read through the other.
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
        /// Returns the same PCBDataModel primitive interface type that the second InitAfterCreation
        /// overload and Init accept as argDMPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// The non-Direct mask setters below take no [In] or MarshalAs attributes. That makes no
        /// difference here, because int and the enum are passed by value and need no conversion.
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
        /// Seven Enabled getters (the plain one, _Direct, and five with v-prefixed suffixes) are
        /// followed by seven setters in the same order. A new variant needs both a getter and a
        /// setter slot, each placed so existing slots don't move.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// BStr strings are allocated by the sender and freed by the receiver through the system
        /// BSTR allocator, and the runtime does this work on both sides. A null .NET string crosses
        /// as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay crosses as an 8-byte double with no conversion. The paste mask
        /// percentages below are doubles as well.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer crosses by value as TV7_LayerWrapper, here and in every member that takes or
        /// returns a layer. A call receives its own copy of the argument.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// Every color in this interface is a uint: this one, the preview color, GetHighLightColor,
        /// GetViolationColor and SetState_Preview's argColor. A value with the top bit set, such as
        /// 0x80000000, is 2147483648 as a uint but negative once cast to int, so keep colors in
        /// uint fields.
        /// </summary>
        uint GetDRCErrorColor();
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
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        /// <summary>
        /// The OperState pairs from here on are plain get/set slots. Each getter sits directly
        /// above its setter, and adding a pair anywhere other than the end shifts the slots after
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like FFPGAPin further down, is a raw IntPtr in both directions. Storing
        /// one keeps nothing alive, so the pointer is only as valid as the memory behind it.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        /// <summary>
        /// Opacity is a 4-byte float here and in SetState_Preview. A double passed to it needs an
        /// explicit cast that may round, for example 0.1 becoming 0.100000001490116.
        /// </summary>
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
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are all uint. In an unchecked C# context,
        /// subtracting a later one from an earlier one wraps at 2^32: 5u - 10u is 4294967291, not
        /// -5.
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
        /// The getters for VNext, VPrev and VTail come before GetProperty_3DData, and their three
        /// setters come after it. That interleaving is part of the slot order and must be kept as
        /// is.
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
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet crosses by value. InKeepoutRestriction further down takes the
        /// same type, so a set read here can be passed straight to it.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Set, Get and Clear address results by a plain int argExpressionIndex. Get reports
        /// through two separate one-byte bools, its return value and the out argExpressionResult,
        /// which are never the same value by declaration. The out parameter is written back on
        /// return, so the caller must supply a variable.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// The custom pad shape export and import pair takes the same IParameterList interface as
        /// the versioned Export_ and Import_ methods further down.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, EndModify, CancelModify and EndCancelModify, and the Check variants after
        /// them, are separate slots that share no state visible in this declaration. EndModify and
        /// CheckEndModify take argEventData as a raw IntPtr: the marshaler neither copies nor frees
        /// what it points to, so that memory must stay valid for the whole call.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// CheckEndOrCancelModify and EndCancelModify both take two bools, with differently named
        /// first arguments. Both bools are the same type, so the compiler won't catch them being
        /// passed in the wrong order.
        /// </summary>
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location can be read and written as one TCoordPointWrapper or as separate x and y
        /// ints. C# is case-sensitive, so calls must use Getstate_x, Getstate_y, Setstate_x and
        /// Setstate_y exactly as spelled, with the lowercase s.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// Each of these rectangle queries writes four ref ints in the same low X, low Y, high X,
        /// high Y order as GetState_BoundingRectangle. GetState_BoundingRectangle_OnLayer also
        /// returns a bool, so its rectangle comes with a flag the caller can test.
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
        /// argGraphicalInterface is typed as object but marshaled as an IUnknown pointer. Any .NET
        /// object can be passed and is exposed through a COM-callable wrapper, and the callee asks
        /// that wrapper for whatever interface it needs. Import_FromUser_Execute takes the same
        /// argument and also returns TChangeScope.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
        /// <summary>
        /// The spatial warehouse pair takes the board as an interface pointer, while the primary
        /// warehouse pair just above takes no argument.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// argCoordinates is a ref interface pointer, so the callee may replace the object the
        /// caller's variable refers to. Read the variable again after the call instead of keeping
        /// an earlier copy. The InRect, anchor and hotspot variants below follow the same rule.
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
        /// The query point comes in by value and the answer goes out through ref ints, next to a
        /// bool return. ClosestAnchor_Index writes an int index of the same type that
        /// AnchorIndexToCoord accepts as argAnchorIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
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
        /// Unlike Import_FromParameters further down, which returns nothing,
        /// SetState_FromParameters and PrepareForParametricPlacement return a bool the caller can
        /// check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Positions are ints throughout, and rotation angles are doubles in SetState_RotateBy and
        /// SetState_RotateAroundXY. An int passes to an angle parameter by implicit widening, but a
        /// double position passed to MoveToXY needs an explicit cast that truncates toward zero, so
        /// 12.7 becomes 12 and -12.7 becomes -12.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror take the same pair of arguments, an int axis and a
        /// TMirrorOperation, each by value.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// These descriptor and identifier strings all come back as BSTRs that the runtime turns
        /// into .NET strings and frees.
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
        /// Import and export come in an unversioned pair and then in Version4, Version6, Version7
        /// and Version3 pairs. Export_ToParameters_Version3 alone among the Export_ToParameters
        /// methods returns a bool, so a caller switching versions must handle that result. The
        /// matching Import_FromParameters_Version3 still returns nothing.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns an IPrimitiveImplementation. RevertPadTransformation
        /// takes no argument and returns nothing, so anything the caller needs from the applied
        /// result must be kept from this return value.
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
        /// MaskExpansion returns an int for a given layer, and HasMaskExpansion gives a separate
        /// bool for the same argument. The two are distinct slots.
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
        /// [In] on an interface pointer applies to the pointer, not the object. The callee can't
        /// replace the caller's container reference, but it can still call into the container
        /// argTouchingPrims points at. The same holds for argNonNetPrimsToCheck in
        /// GetTouchedPadVia.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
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
        /// One method maps a double percentage to an int expansion, and the other maps an int
        /// expansion back to a double. Because the first returns int, any fractional part of its
        /// result is lost at this boundary, so a round trip through both need not give back the
        /// starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take a one-byte bool but are separate
        /// slots. This declaration shows nothing that makes one call the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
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
        /// IsGroup, IsSmartUnion and IsElectricalPrim have no setter in this interface, unlike the
        /// flag pairs around them.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// All eight arguments are positional. argSX, argSY and argSZ are adjacent floats, and argZ
        /// and argHeight are adjacent ints, so passing them in the wrong order still compiles and
        /// crosses the boundary unchanged.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// Compares against another primitive passed as an interface pointer. Because this
        /// interface derives from IPrimitiveImplementation, another object of this type can be
        /// passed directly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// argBoard is the last parameter of TryReplaceLayerByKind and TryReplaceLayerByKindMap but
        /// the first of TryReplaceLayerByLayer. Only the first two return a bool, so code moving
        /// between them must adjust both the argument order and the result handling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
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
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// GetRule and SetRule exchange the rule as an IPrimitiveImplementation, while GetRuleKind
        /// returns a TRuleKind by value. InitAfterCreation_IViolationImplementation further down
        /// also takes the rule as its first argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// HighLight, Highlight_IAbstractViolationImplementation and DoHighlight are three separate
        /// slots, and C# treats the differently cased names as distinct. Only this one takes a
        /// highlight manager and an I1 masking flag.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by reference and marked [In], which tells the marshaler to carry
        /// it only into the call. IsForRuleKind below takes a single TRuleKind by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The rule and both primitives are all IPrimitiveImplementation, so the compiler cannot
        /// catch them being passed in the wrong order. Keep the order rule, then argP1, then argP2.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2, with their setters, are separate slots from
        /// GetState_Primitive1, GetState_Primitive2, ReplacePrimitive1 and ReplacePrimitive2
        /// further down. Code that reads one form should not assume another form was the one
        /// written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// GetCustomRect and SetCustomRect have GetInvolvedPrims between them in slot order, and
        /// that order has to stay as declared.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        uint GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// These sub-polygon indices are plain ints for the two primitives, kept in slots separate
        /// from GetOperState_SubPolyIndex and its setter.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// The two primitives are the same interface type, so their order is not checked at compile
        /// time.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        /// <summary>
        /// Takes an IViolationImplementation. Since this interface derives from it, another
        /// permitted-layers violation can be passed without a cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// This is the last slot. New members belong after it so that every existing slot keeps its
        /// position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        #endregion
    }
    #endregion
}
