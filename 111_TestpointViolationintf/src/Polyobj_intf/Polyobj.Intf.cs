/*
 * Declares an IUnknown-based COM interface with a fixed IID, through which managed and native code
 * call into one polygon object. Its members read and write that object's state fields and flags,
 * run edits, geometry queries and layer changes, and move its data to and from parameter lists.
 * The runtime builds the vtable only from the members declared here, in source order after the
 * three IUnknown slots. The base interfaces in the list add no slots, so a base member is
 * reachable through this vtable only if it is declared again here. Under default interop each
 * method returns an HRESULT natively, and a failing HRESULT reaches managed callers as an
 * exception.
 */
using System.Runtime.InteropServices;

namespace Polyobj_intf
{
    /// <summary>
    /// QueryInterface matches on this IID on both sides of the boundary, so changing it stops
    /// existing callers from obtaining the interface even if every member stays the same.
    /// </summary>
    [Guid("009c5090-3223-5644-9a0f-92d2e22574bb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ISignalLayerPolygonImplementation : IPourablePolygonImplementation, IAbstractPolygonImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The wrapper handles cross as nint, a pointer-sized integer that the marshaler passes
        /// through unchanged. No reference is added, nothing is freed and the value is not checked
        /// on the way.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// Because UnmanagedType.Interface is applied to System.Object, the result crosses as a
        /// plain IUnknown pointer. A managed caller receives either the managed object itself or a
        /// runtime callable wrapper around a native one, and a null pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as a one-byte boolean, zero for false and nonzero for true,
        /// instead of the four-byte default. A native implementation must read exactly one byte,
        /// and every I1 bool parameter and result in this interface follows the same rule.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is a raw nint, so the marshaler neither follows nor copies what it
        /// points to. The setter's In attribute makes no difference for a value passed by value.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] nint argValue);
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation take the same TCopyMode argument but
        /// return different interface types. C# cannot overload on return type alone, so the second
        /// method needs its own name, and the two occupy separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// argP is marked In, which only fixes the direction in which the reference itself is
        /// marshaled. The target object is shared, not copied, so whatever the callee does to it
        /// happens on the caller's object.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly takes no copy mode while PushState takes one. Both, like PopState and
        /// ClearLastState, are parameterless or value-only void slots, so a failure reaches a
        /// managed caller only as an exception raised from the HRESULT.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates are passed by ref as pointers to the caller's ints, so any
        /// coordinate the callee does not write keeps the value the caller put in.
        /// Get_BoundingRectangle, by contrast, declares a single TCoordRectWrapper result instead
        /// of four ref ints.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads take two consecutive slots, the parameterless one
        /// first. Managed callers choose between them by argument list and native callers by slot
        /// position, so swapping these two lines swaps which body native code reaches.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as the 16-byte GUID structure, with no allocation or
        /// ownership to manage.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three masks differ in width (16, 8 and 16 bits), matching the ushort, byte and
        /// ushort results of GetBitField1, GetState_BitField2 and GetState_BitField3. A wider value
        /// must be narrowed with an explicit cast, which in an unchecked context keeps only the low
        /// bits: for example, casting 511 to byte for SetBitField2 passes 255.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both DanglingEnd getters are declared before both setters, so the slot order follows
        /// this grouping rather than getter-setter pairs.
        /// </summary>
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
        /// GetProperty_WasInBoard has no setter among these members, so through this interface the
        /// value can only be read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions. The getter hands
        /// back a reference rather than a copy of the map's contents, so changing the map through
        /// that reference changes that same object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed int, while vIndex and vTag are ushort and range only from 0 to
        /// 65535. Converting a larger int needs a cast, and an unchecked cast keeps the low 16
        /// bits: for example, 65536 becomes 0 and 70000 becomes 4464.
        /// </summary>
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is read-only here and is an unsigned 32-bit value from 0 to 4294967295.
        /// Reading it into an int needs a cast, which turns values above 2147483647 negative: for
        /// example, 4294967295 becomes -1.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask accessors and the non-Direct ones that begin with
        /// GetState_PasteMaskExpansion use the same value types (TMaskExpansionMode and int) but
        /// occupy distinct slots. A caller selects one or the other only by which method it calls.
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
        /// The data-model primitive comes back as an IPCBDM_Primitive pointer. This is the same
        /// type that Init and the second InitAfterCreation overload accept, so the types allow a
        /// value read here to be passed to either of them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters omit the In attribute that the Direct setters carry. For ints and enums
        /// passed by value, this makes no marshaling difference.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Seven Enabled getters are followed by seven setters, covering the plain variant, the
        /// Direct variant and five v-suffixed variants. Each is a one-byte boolean with its own
        /// slot.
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
        /// The unique ID crosses as a BSTR. For the result, the callee allocates the string and the
        /// marshaler frees it after copying it into a managed string. For the setter, the marshaler
        /// builds a temporary BSTR and frees it after the call. A null managed string becomes a
        /// null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is a double passed by value, and the signature fixes no unit for
        /// it.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        /// <summary>
        /// GetState_IsEmbeddedComponentCavity has no setter here, while PadOwner below it has both
        /// a getter and a setter taking an IPrimitiveImplementation pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object ID is returned by value as a TObjectId, and GetState_ObjectIdUseOwner further
        /// down returns the same type from its own slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// GetIsModified, GetDRCErrorColor and GetDRCState have no setters in this interface. The
        /// error color is a raw uint whose channel layout the signature does not state.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The paste-mask percentage settings pair one-byte flags with double percentages, while
        /// the expansion values elsewhere are ints. The two percentage converters further down take
        /// and return exactly these two numeric types.
        /// </summary>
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// The back- and forward-connected primitives cross as interface pointers, so each setter
        /// receives a pointer to the caller's own object, not a copy of it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode and, further down, FFPGAPin are raw nint values. The marshaler passes
        /// them through unchanged and manages nothing they point to.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// PreviewColor is a uint and PreviewOpacity a float, the same types that SetState_Preview
        /// takes for argColor and argOpacity.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent references, like
        /// vNet further down, all use IGroupImplementation. A null pointer maps to a null reference
        /// in either direction.
        /// </summary>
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
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        /// <summary>
        /// SubPolyIndex and, further down, UnionIndex are signed ints, so the types allow negative
        /// values.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are uint values from 0 to 4294967295. C#
        /// arithmetic on them wraps silently by default: 0 minus 1 gives 4294967295 unless the code
        /// runs in a checked context, where it throws an OverflowException instead.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// Violations crosses as a container interface pointer, while ViolationCount further down
        /// returns a signed int from a slot of its own.
        /// </summary>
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
        /// The VNext, VPrev and VTail getters come before the 3D data getter, and their setters
        /// come after it. Each crosses as an IPrimitiveImplementation pointer, and null maps to
        /// null in both directions.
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
        /// KeepoutRestrictions is a TKeepoutRestrictionsSet passed by value. InKeepoutRestriction
        /// further down takes the same type, and Get_KeepoutEnabled has no setter.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Get yields two separate one-byte booleans: the method result and
        /// argExpressionResult. A managed implementation must assign the out argument on every
        /// path, as C# requires, and a caller gets both values back independently.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// ExpressionResults_Clear returns a one-byte boolean rather than void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape import and export take the same IParameterList interface as the
        /// versioned variants further down. The list is a shared object, so whatever an export does
        /// to it happens on the caller's list, not on a copy.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify members take one-byte flags: argDoPushState on the begin calls and
        /// argDoPopState on the cancel calls. EndModify and CheckEndModify take an nint event-data
        /// value whose pointee the marshaler neither copies nor frees.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] nint argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// The first parameter of EndCancelModify is named argDoFinishModify, while that of
        /// CheckEndOrCancelModify is named argIsFinishModify. Both are one-byte booleans in the
        /// same position, followed by the same kind of pop-state flag.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] nint argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location is available as one TCoordPointWrapper and as separate Getstate_x and
        /// Getstate_y ints. GetProperty_x and GetProperty_y further down are further distinct slots
        /// with the same int type.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The hit and drag tests take the point as two ints by value and return a one-byte
        /// boolean, so they cannot write any coordinate back to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// The five extra bounding-rectangle variants use the same four ref ints as
        /// GetState_BoundingRectangle, each in its own slot. As with that method, any coordinate
        /// the callee leaves unwritten keeps the caller's input.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This variant adds a layer argument and a one-byte result. The coordinates are still
        /// passed as pointers whatever the result, so initialising them before the call gives
        /// defined values even when the callee writes none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The identifier and descriptor strings are BSTR results. This covers ObjectIDString,
        /// Identifier, DescriptorString, DetailString, Handle, ShortDescriptorString and
        /// HelpObjectIDStrings. The callee allocates each string and the marshaler frees it after
        /// building the managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument is typed object with Interface marshaling, so the
        /// callee receives an untyped IUnknown and must QueryInterface for any typed interface it
        /// needs. Import_FromUser and Import_FromUser_Execute return a TChangeScope, while
        /// PreProcess and PostProcess are void.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree takes no argument, while RepositionPrimitiveInSpatialTree
        /// further down takes the primitive as an IPrimitiveImplementation.
        /// </summary>
        void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize, and FastSetState_XSizeYSize further down, return one-byte booleans
        /// despite their Set prefix.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// The spatial registration pair takes the board as an IPrimitiveImplementation argument,
        /// while the primary registration pair takes none.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer, so the callee may
        /// hand back a different collection or null. The caller's variable then refers to whatever
        /// came back, and the marshaler adjusts reference counts for the swap. The InRect variants
        /// add a TCoordRectWrapper passed by value.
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
        /// ClosestHotSpot, ClosestAnchor_Coord and AnchorIndexToCoord report a point through two
        /// ref ints plus a one-byte result. ClosestAnchor_Index reports an index through a single
        /// ref int instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// HighLight, ConnectivelyInValidate and the four net connect and jumper show/hide calls
        /// take no arguments and return nothing, so the HRESULT is their only failure signal.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement take the shared parameter list
        /// and return a one-byte result rather than void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Moves take integer coordinates by value and rotations take double angles.
        /// SetState_RotateAroundXY combines both, taking argx and argy as ints and the angle as a
        /// double.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror have identical signatures (an int axis and
        /// a TMirrorOperation) but are separate slots.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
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
        /// The parameter import and export members are declared in this order: unversioned, then
        /// version 4, 6 and 7 pairs, then RequiredParamterSpace, then version 3. Slot order
        /// therefore does not follow version numbers. Only Export_ToParameters_Version3 returns a
        /// one-byte result; the other imports and exports are void.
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
        /// ApplyPadTransformation returns an IPrimitiveImplementation and takes a one-byte flag,
        /// while RevertPadTransformation takes and returns nothing.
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
        /// MaskExpansion returns an int for a mask layer, while HasMaskExpansion returns a one-byte
        /// boolean for the same argument type.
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
        /// The container is marked In, but only the reference is marshaled, so the callee can still
        /// change the caller's container object. argIsLastState and argTreatViasAsTracks are
        /// one-byte flags, and GetTouchedPadVia below takes its container the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters have no setters here. All of them return ints except the topology
        /// and plane connect style, which are enums, and the paste-mask enabled flag, which is a
        /// one-byte boolean.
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
        /// The two converters mirror each other's types: a double percentage in and an int
        /// expansion out, and an int expansion in and a double percentage out. Because the
        /// expansion is an int, a fractional intermediate value cannot be carried, so a round trip
        /// is not guaranteed to return the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selected has a getter and a setter, plus a separate SetSelectedBitField slot that takes
        /// the same one-byte argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Most flags from here to IsElectricalPrim come as a one-byte getter followed by a setter
        /// taking argB. DisplayOnHiddenLayers, IsGroup, IsSmartUnion and IsElectricalPrim have no
        /// setter, and DRCError is followed by SetRealTimeDRCError.
        /// </summary>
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
        /// <summary>
        /// IsSaveable takes the required file-format version as a TAdvPCBFileFormatVersion passed
        /// by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon getters return IGroupImplementation, while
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
        /// <summary>
        /// Among the handle members, HandleNeeded is the only one that returns anything.
        /// CreateHandle and DestroyHandle take and return nothing, so no handle value crosses this
        /// interface through them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight by-value arguments in this order: a one-byte enable flag, a
        /// uint color, a float opacity, argZ and argHeight as ints, and argSX, argSY and argSZ as
        /// floats. Swapping two arguments of the same type compiles without complaint, so named
        /// arguments make the order explicit.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        /// <summary>
        /// The three Swap methods take no arguments and return nothing, so the HRESULT is their
        /// only failure signal.
        /// </summary>
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// GetForbiddenLayers returns an IPCB_LayerSet interface, while DefaultLayerForPlacement
        /// returns a TV7_LayerWrapper value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board
        /// last, and return a one-byte result. TryReplaceLayerByLayer is void and takes the board
        /// first and the map second, so its argument order is the reverse of the other two.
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
        /// <summary>
        /// ExpandPrimitive hands the callee an IProcPrimitive callback interface, the same callback
        /// type that one of the ProcessItems overloads accepts.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The x, y, lx, ly, hx, hy and SelLowX through SelHighY values are plain int getter-setter
        /// pairs, each with its own slots. The types impose no ordering between the low and high
        /// values.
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
        void FreePrimitives();
        /// <summary>
        /// GetPrimitiveAt takes an int index together with a TObjectId, while GetPrimitiveCount
        /// takes a TObjectSet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);
        int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
        /// <summary>
        /// The two ProcessItems overloads differ only in the callback interface type and occupy
        /// adjacent slots, with IItemMethod first. A managed argument that implements both
        /// interfaces makes the call ambiguous at compile time until it is cast to one of them.
        /// </summary>
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        /// <summary>
        /// SetState_Layer sets a single layer, GetLayerUsed and SetLayerUsed work one layer at a
        /// time, and ClearLayerUsed takes no argument.
        /// </summary>
        void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_LayersUsedArray();
        void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);
        void SetUnionIndexForAll();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
        void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// ChangeContainerKind takes the new container kind and returns a ContainerKind value.
        /// </summary>
        AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
        void ClearLayerUsed();
        /// <summary>
        /// AreaSize and Area are separate double properties, and FAreaValidDirect is a separate
        /// one-byte flag beside them.
        /// </summary>
        double GetProperty_AreaSize();
        void SetProperty_AreaSize([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Editing();
        void SetProperty_Editing([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The edit and modification modes are PolyObjDefs enums passed by value.
        /// SaveModificationMode and RestoreModificationMode further down take no arguments.
        /// </summary>
        PolyObjDefs.TPolygonGraphicallyEditMode GetProperty_GraphicallyEditMode();
        void SetProperty_GraphicallyEditMode([In] PolyObjDefs.TPolygonGraphicallyEditMode argValue);
        PolyObjDefs.TPolygonModificationMode GetProperty_ModificationMode();
        void SetProperty_ModificationMode([In] PolyObjDefs.TPolygonModificationMode argValue);
        /// <summary>
        /// GetProperty_DrawTrackOutline and GetDrawTrackOutline are two slots with the same
        /// one-byte result and no setter. GetBorderWidth is likewise separate from the
        /// GetProperty_BorderWidth pair further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DrawTrackOutline();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_Shape();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.AbstractPolygon.IPCBDM_AbstractPolygon GetProperty_DMAbstractPolygon();
        double GetProperty_Area();
        void SetProperty_Area([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FAreaValidDirect();
        void SetProperty_FAreaValidDirect([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDrawTrackOutline();
        int GetBorderWidth();
        void PolyShapeSetState_Default();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolyShapePointInPolygon(int argHitX, int argHitY);
        /// <summary>
        /// PolyShapeGetState_BoundingRectangle uses the same four ref ints as the other
        /// bounding-rectangle methods, so any coordinate the callee leaves unwritten keeps the
        /// caller's input.
        /// </summary>
        void PolyShapeGetState_BoundingRectangle(ref int argLx, ref int argLy, ref int argHx, ref int argHy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HitTestOutline(int argHitX, int argHitY);
        /// <summary>
        /// ReplicateArcSegment and ReplicateLineSegment return raw nint values, and the marshaler
        /// takes no ownership of what they point to. The line variant also receives the following
        /// segment by value.
        /// </summary>
        nint ReplicateArcSegment(RT_PCB.TPolySegment argSegment);
        nint ReplicateLineSegment(RT_PCB.TPolySegment argSegment, RT_PCB.TPolySegment argNextSegment);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HitPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitiveCompletelyInside([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void MoveVerticesByXY(int argx, int argy);
        void RepositionPrimitiveInSpatialTree([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// UpdateShape takes a primitive and an IPolygonalShapeImplementation, the same shape type
        /// that GetProperty_Shape returns.
        /// </summary>
        void UpdateShape([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In, MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        /// <summary>
        /// A single one-byte flag, argFreePrimitives, is passed by value; the callee decides what
        /// it does with it.
        /// </summary>
        void RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations([MarshalAs(UnmanagedType.I1)] bool argFreePrimitives);
        void FillSegmentsList([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSegmentsList);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AcceptsLayer(RT_PCB.TV7_LayerWrapper argLayer);
        void SaveModificationMode();
        void RestoreModificationMode();
        /// <summary>
        /// InRepour is a one-byte flag and PourIndex a signed int, each with a getter and a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InRepour();
        void SetProperty_InRepour([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_PourIndex();
        void SetProperty_PourIndex([In] int argValue);
        /// <summary>
        /// AutoGenerateName and the FAutoGenerateNameDirect pair further down are distinct slots of
        /// the same one-byte type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoGenerateName();
        void SetProperty_AutoGenerateName([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Name, FName and FAutoNameDirect are three separate BSTR properties. Each result is
        /// allocated by the callee and freed by the marshaler after it is copied into a managed
        /// string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InShelving();
        void SetProperty_InShelving([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseTiling();
        void SetProperty_UseTiling([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PolygonPourInvalid();
        void SetProperty_PolygonPourInvalid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FName();
        void SetProperty_FName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ArcPourMode();
        void SetProperty_ArcPourMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AvoidObsticles();
        void SetProperty_AvoidObsticles([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TPolygonPourOver GetProperty_PourOver();
        void SetProperty_PourOver([In] RT_PCB.TPolygonPourOver argValue);
        /// <summary>
        /// The two thresholds use different numeric types: NeckWidthThreshold is an int, while
        /// IslandAreaThreshold further down is a double.
        /// </summary>
        int GetProperty_NeckWidthThreshold();
        void SetProperty_NeckWidthThreshold([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_NeckWidthFromRule();
        void SetProperty_NeckWidthFromRule([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RemoveIslandsByArea();
        void SetProperty_RemoveIslandsByArea([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RemoveNarrowNecks();
        void SetProperty_RemoveNarrowNecks([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetProperty_IslandAreaThreshold();
        void SetProperty_IslandAreaThreshold([In] double argValue);
        int GetProperty_ArcApproximation();
        void SetProperty_ArcApproximation([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RemoveDead();
        void SetProperty_RemoveDead([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_OptimalVoidRotation();
        void SetProperty_OptimalVoidRotation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ObeyPolygonCutout();
        void SetProperty_ObeyPolygonCutout([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DeadCopper is a BSTR string property, not a boolean, unlike DrawDeadCopper further down.
        /// A null string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_DeadCopper();
        void SetProperty_DeadCopper([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The data-model getters each return their own interface type: IPCBDM_PourablePolygon
        /// here, alongside IPCBDM_Primitive, IPCBDM_GeometricPrimitive, IPCBDM_AbstractPolygon and
        /// IPCBDM_SignalLayerPolygon elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.PourablePolygon.IPCBDM_PourablePolygon GetProperty_DMPourablePolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FAutoGenerateNameDirect();
        void SetProperty_FAutoGenerateNameDirect([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FAutoNameInvalidateDirect();
        void SetProperty_FAutoNameInvalidateDirect([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FAutoNameDirect();
        void SetProperty_FAutoNameDirect([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FOptimalVoidRotationDirect();
        void SetProperty_FOptimalVoidRotationDirect([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FObeyPolygonCutoutDirect();
        void SetProperty_FObeyPolygonCutoutDirect([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The ultra-strict hit test has the same shape as the strict one: two ints by value and a
        /// one-byte result, with nothing written back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UltraStrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// RemovePouredRegions, Rebuild, CopperPourValidate, SetState_AutoNameInvalidate,
        /// UpdateAutoName and ResetPolygonState take no arguments and return nothing, so the
        /// HRESULT is their only failure signal.
        /// </summary>
        void RemovePouredRegions();
        void Rebuild();
        void CopperPourValidate();
        void SetState_AutoNameInvalidate();
        void UpdateAutoName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultName();
        void ResetPolygonState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Shelved();
        void SetProperty_Shelved([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ClipAcuteCorners();
        void SetProperty_ClipAcuteCorners([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DrawDeadCopper();
        void SetProperty_DrawDeadCopper([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DrawRemovedIslands();
        void SetProperty_DrawRemovedIslands([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DrawRemovedNecks();
        void SetProperty_DrawRemovedNecks([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ExpandOutline();
        void SetProperty_ExpandOutline([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IgnoreViolations();
        void SetProperty_IgnoreViolations([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_MitreCorners();
        void SetProperty_MitreCorners([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// RestoreLayer is a TV7_LayerWrapper passed by value, while RestoreNet is a BSTR string,
        /// not an interface reference.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetProperty_RestoreLayer();
        void SetProperty_RestoreLayer([In] RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_RestoreNet();
        void SetProperty_RestoreNet([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// BorderWidth, Grid, MinTrack and TrackSize are int pairs, PolyHatchStyle is an enum pair
        /// and UseOctagons is a one-byte boolean pair.
        /// </summary>
        int GetProperty_BorderWidth();
        void SetProperty_BorderWidth([In] int argValue);
        int GetProperty_Grid();
        void SetProperty_Grid([In] int argValue);
        int GetProperty_MinTrack();
        void SetProperty_MinTrack([In] int argValue);
        RT_PCB.TPolyHatchStyle GetProperty_PolyHatchStyle();
        void SetProperty_PolyHatchStyle([In] RT_PCB.TPolyHatchStyle argValue);
        int GetProperty_TrackSize();
        void SetProperty_TrackSize([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseOctagons();
        void SetProperty_UseOctagons([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SignalLayerPolygon.IPCBDM_SignalLayerPolygon GetProperty_DMSignalLayerPolygon();
        /// <summary>
        /// FinalizeRepour and Repour each take a container interface pointer, and the callee can
        /// change that shared container; InitRepour takes nothing.
        /// </summary>
        void FinalizeRepour([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void Repour([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNotRegistredPrimitives);
        void InitRepour();
        /// <summary>
        /// AsGPC returns an IPCB_GeometricPolygon interface pointer, and null arrives as a null
        /// reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_GeometricPolygon AsGPC();
        /// <summary>
        /// SetState_ShelvedLayer, SendRepourAfterSelection and Shelve take no arguments, while
        /// UnShelve takes one one-byte flag, argRunSilent.
        /// </summary>
        void SetState_ShelvedLayer();
        void SendRepourAfterSelection();
        void Shelve();
        void UnShelve([MarshalAs(UnmanagedType.I1)] bool argRunSilent);
    }
}
