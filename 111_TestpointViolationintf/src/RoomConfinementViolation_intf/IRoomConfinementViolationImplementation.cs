/*
 * Declares a COM-visible, IUnknown-based interface through which callers reach one violation
 * object by vtable slot rather than by name. It lists six base interfaces. COM interop builds this
 * interface's vtable only from the members declared on it, after the three IUnknown slots, and
 * does not merge in members inherited from a base interface. That is why the members of the bases
 * are written out again here as one flat list. Booleans cross as one byte, strings as BSTRs,
 * object references as COM interface pointers, and IntPtr values as raw addresses that the
 * marshaller neither tracks nor frees.
 */
using System;
using System.Runtime.InteropServices;

namespace RoomConfinementViolation_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM whatever the assembly default is.
    /// InterfaceIsIUnknown gives a plain vtable with no IDispatch slots, so callers cannot bind
    /// late by name. The Guid is the interface ID used in QueryInterface, and changing it makes
    /// every existing request for this ID fail.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8407a4b6-207f-5d9d-b477-93453c986bb6")]
    public interface IRoomConfinementViolationImplementation: BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Slot numbering starts here, right after QueryInterface, AddRef and Release. Inserting,
        /// removing or reordering any member below shifts the slot of every later member. Any
        /// native caller that calls by position would then reach the wrong method, and nothing
        /// would warn about it at compile time.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The native wrapper is a raw IntPtr in both directions, so the marshaller does no AddRef,
        /// Release or freeing on it. Ownership of whatever it points at stays entirely with the
        /// code that stores it.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// UnmanagedType.Interface on a value typed as object sends it as an IUnknown pointer. A
        /// managed object going out gets a COM callable wrapper. A native pointer coming back
        /// becomes a runtime callable wrapper, or the original managed object if it started as one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] marks the interface pointer as input only, so nothing is copied back to the caller.
        /// The callee must AddRef the pointer itself if it keeps it beyond the call.
        /// </summary>
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// MarshalAs(UnmanagedType.I1) makes this flag a one-byte boolean. Without it the default
        /// four-byte Win32 BOOL would be used, and the two sides would read different widths. Every
        /// bool in this interface carries the same attribute for that reason.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The returned interface pointer comes back typed as the base
        /// IContainedObjectImplementation, not as this interface. A caller that needs more than the
        /// base members must cast or query for the wider interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// This node reference is exchanged as a bare IntPtr with no type or lifetime attached. A
        /// zero value passes through unchanged, and the getter and setter do nothing to keep the
        /// pointee alive.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Replicate takes TCopyMode by value, which crosses as its underlying integer. An
        /// undefined numeric value of the enum would still reach the callee unchecked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// CopyTo writes into an existing object passed as argP, while Replicate above returns a
        /// new object. Both take the same TCopyMode.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly takes no copy mode, while PushState below takes one. The two are separate
        /// slots and cannot be merged without shifting everything after them.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are caller-owned storage for the low and high corners, written back by
        /// the callee. C# requires them to be assigned before the call, for example to 0, so pass
        /// initialised locals and read them after it returns.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Get_BoundingRectangle returns the rectangle as a TCoordRectWrapper value, a second form
        /// of the same query as the four ref ints above.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads occupy two consecutive slots. Managed code tells
        /// them apart by their parameters, while a native caller sees only the slot position, so
        /// their order matters as much as any other member's.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as a 16-byte structure, so the returned Guid is the
        /// caller's own copy. SetGuid receives one the same way.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of different widths: 16 bits, then 8 bits, then
        /// 16 bits. These widths match the returns of GetBitField1, GetState_BitField2 and
        /// GetState_BitField3 further down. Passing a mask wider than the parameter's type does not
        /// compile without an explicit cast, and such a cast drops the high bits.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The memory index is a plain int whose valid range the signature does not enforce. Both
        /// this getter and its setter receive it unchecked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The getters here return the same widths as the matching setters above: ushort for the
        /// first and third bit fields and byte for the second. Note that the first getter lacks the
        /// GetState_ prefix that the other two carry.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// The index for saving is a signed int, so negative values can pass through both this
        /// getter and SetState_IndexForSave.
        /// </summary>
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is read-only here and returned as an unsigned 32-bit value, unlike the
        /// signed indexes around it.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        /// <summary>
        /// The setters for the index, vIndex and vTag come after all of their getters. vIndex and
        /// vTag keep the ushort width of their getters.
        /// </summary>
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct paste-mask and solder-mask accessors use the same enum and int types as the
        /// non-Direct ones at 90 to 101. They occupy separate slots, and their order must be kept.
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
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters omit [In], unlike the Direct setters above. For blittable values passed by
        /// value, [In] is already the default direction, so marshalling behaves the same either
        /// way.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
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
        void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaller frees the BSTR. A
        /// null BSTR arrives as null rather than as an empty string, so check for null before using
        /// the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// For a BSTR input the marshaller allocates the BSTR for the duration of the call and
        /// frees it afterwards. A callee that keeps the value must copy it.
        /// </summary>
        void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is a double passed by value, so fractional values cross without
        /// rounding.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned as its underlying integer, and managed code receives it as the
        /// enum even if the value matches no named member.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TV7_LayerWrapper crosses by value in both directions, and it has no [In] attribute. The
        /// callee works on its own copy, so nothing is written back into the caller's struct.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The colour comes back as an unsigned 32-bit value with no structure applied by the
        /// marshaller. GetHighLightColor and GetViolationColor below do the same.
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
        void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The percentage accessors exchange a double, while the expansion accessors above use int.
        /// The MaskExpansionFromPercentage and MaskPercentageFromExpansion members further down
        /// convert between the two forms per layer.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The selection-memory flags travel as a single byte. This sits beside the per-index
        /// GetProperty_InSelectionMemory accessor at 41, which takes an int index.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node is another raw IntPtr, so storing it creates no reference that would
        /// keep its target alive.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        /// <summary>
        /// The preview colour is a uint and the opacity a float. SetState_Preview at 513 takes the
        /// same pair together with other values in one call.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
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
        /// <summary>
        /// This pin reference is a raw IntPtr, handled like the other IntPtr members, with no
        /// lifetime management.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values. Arithmetic on
        /// them in C# wraps silently in an unchecked context, for example 0 - 1 becomes 4294967295.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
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
        /// <summary>
        /// UnionIndex and SubPolyIndex are signed ints passed by value, and the setters place no
        /// limit on them.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet crosses by value, so the caller keeps its own copy of the set
        /// unchanged.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression index is a plain int, and the stored result is a one-byte boolean.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same data-model primitive interface as the second InitAfterCreation
        /// overload, but it occupies a different slot.
        /// </summary>
        void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// Each of the modify members takes one-byte flags, except EndModify, which takes a raw
        /// IntPtr of event data. The marshaller does not interpret that pointer or release it.
        /// </summary>
        void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// EndCancelModify takes two flags in a fixed order: finish first, then pop state. Both are
        /// bools, so swapping the arguments compiles silently.
        /// </summary>
        void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// The Check variants copy the parameter lists of the plain modify members. Like every
        /// other member they occupy their own slots.
        /// </summary>
        void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// TViewableObjectID is returned as its underlying integer.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location comes back as a TCoordPointWrapper value. The x and y accessors after it
        /// handle the same coordinates one int at a time.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// The lower-case "s" in Getstate_x and Setstate_x matters only to managed callers, because
        /// native callers bind by slot.
        /// </summary>
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// ViolationCount returns a signed int.
        /// </summary>
        int ViolationCount();
        /// <summary>
        /// These bounding-rectangle variants all share the four ref-int pattern: initialise four
        /// locals, pass them, and read them back after the call.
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
        /// Import_FromUser takes an untyped object, marshalled as IUnknown, and returns a
        /// TChangeScope. Import_FromUser_Execute has the same signature but its own slot.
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
        /// The spatial warehouse register and cancel members take the board as a primitive
        /// interface. The primary warehouse pair above takes no argument.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Movement takes int offsets or targets by value. Rotation uses a double angle, and the
        /// two mirror operations pair an int axis with a TMirrorOperation.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        /// <summary>
        /// In SetState_RotateAroundXY the centre comes first as two ints and the angle last as a
        /// double. Because the types differ, mixing up the argument order fails to compile.
        /// </summary>
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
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
        /// The import/export pairs for the unversioned form and for 4, 6 and 7 return void. The
        /// Version3 pair sits after RequiredParamterSpace instead of before Version4, and its slots
        /// stay there.
        /// </summary>
        void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// The two UseOwner members return an enum value and a one-byte flag.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a signed int per layer, and HasMaskExpansion takes the same layer
        /// argument to return a flag.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// GetTouchedPadVia returns nothing and takes a container followed by a layer passed by
        /// value.
        /// </summary>
        void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return signed ints, except Topology and PowerPlaneConnectStyle,
        /// which return enums, and PasteMaskEnabled, which returns a one-byte flag.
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
        /// The two converters take the layer first. One turns a double percentage into an int
        /// expansion, and the other turns an int expansion into a double percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        /// <summary>
        /// The selection flag has two setters, SetProperty_Selected and SetSelectedBitField. They
        /// occupy separate slots.
        /// </summary>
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
        /// <summary>
        /// From here the flag members alternate as getter then setter, each with a one-byte bool.
        /// IsGroup, IsSmartUnion and IsElectricalPrim have no setter.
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
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces. The differential
        /// pair comes back as a primitive interface instead.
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
        /// The board origin is read as two separate ints.
        /// </summary>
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
        /// SetState_Preview takes eight positional values: a flag, a uint colour, a float opacity,
        /// two ints and three floats. Z and Height are both int, and SX, SY and SZ are all float,
        /// so swapping any two of them compiles silently.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// GatherConnectedNets fills a caller-supplied container passed with [In]. The container
        /// pointer itself is not replaced.
        /// </summary>
        void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        /// <summary>
        /// SwitchOnManualExpansionMode takes a layer by value and returns nothing.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// ExpandPrimitive hands the callee an IProcPrimitive interface to call back through.
        /// </summary>
        void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate slots that take no arguments.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        /// <summary>
        /// The name setter takes a BSTR that the caller owns, and the callee must copy it to keep
        /// it.
        /// </summary>
        void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// The highlight manager is passed with [In], followed by a masking flag.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In] [MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// This initialiser takes three primitive interfaces in a fixed order: the rule first, then
        /// the two primitives. Since all three have the same type, a swapped argument compiles
        /// silently.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// GetCustomRect and SetCustomRect are split by GetInvolvedPrims, and all three slots keep
        /// that order.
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
        void SetWaivedInfo([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description setter comes before its getter, and both use BSTRs.
        /// </summary>
        void SetState_Description([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// The sub-polygon indexes are signed ints, with both getters first and then both setters.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// This variant takes two primitive interfaces in the order primitive 1, then primitive 2.
        /// The version without parameters has its own slot.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        /// <summary>
        /// Both description members take a primitive and return a BSTR that can be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In] [MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one primitive
        /// interface and return nothing.
        /// </summary>
        void ReplacePrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect exchange a TCoordRectWrapper by value. The setter
        /// marks it [In].
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
        RT_PCB.TCoordRectWrapper GetProperty_CompBR();
        [return: MarshalAs(UnmanagedType.Interface)]
        DynCoordRectArray_intf.IDynCoordRectArray GetProperty_DrawRectangles();
        /// <summary>
        /// GetProperty_InOutRectSymbol holds the last slot. Adding a member after it leaves every
        /// earlier slot where it is.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetProperty_InOutRectSymbol();
    }
}
