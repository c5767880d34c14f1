/*
 * Declares the COM contract for a rule object as seen from both native and managed code. It covers
 * wrapper handles, a large block of board-primitive state (layers, masks, flags, ownership links,
 * rectangles, parameter import and export), and the rule members near the end (scopes, priority,
 * checks, descriptor strings and grid entries). The interface holds no behaviour. Every member is
 * a vtable slot whose position comes from declaration order, so callers depend on both the order
 * and the marshaling attributes. Booleans cross as single bytes, strings as BSTRs, object
 * references as COM interface pointers, and several handles as raw IntPtr values. Many results
 * come back through ref or out parameters rather than return values.
 */
using System.Runtime.InteropServices;
using System;
using Coordinates_intf;
using Datalib0_intf;
using RT_ParameterList;
using RT_PCB;

namespace Rule_Abstract_intf
{
    /// <summary>
    /// The Guid fixes the interface identifier that native code asks for through QueryInterface, so
    /// changing it stops existing native callers from obtaining this interface. ComVisible(true)
    /// exposes the interface to COM regardless of the assembly's default visibility.
    /// </summary>
    [Guid("0462c42a-9538-5dc9-a806-9515feb95a17")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRuleImplementation : IPrimitiveImplementation
    {
        /// <summary>
        /// With InterfaceIsIUnknown, the vtable starts with QueryInterface, AddRef and Release in
        /// slots 0 to 2, and members inherited from IPrimitiveImplementation add no slots. This
        /// method is therefore slot 3, SetNativeWrapper is slot 4, and so on in declaration order.
        /// Inserting, removing or reordering any member shifts every later slot and breaks native
        /// code built against the current layout. The returned IntPtr is a bare pointer: the
        /// marshaler does no AddRef or Release on it.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The pointer arrives as a plain integer, so the runtime does no reference counting on it
        /// and does not check what it points to.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// Marshaled as Interface, the result crosses as a COM interface pointer. The runtime turns
        /// it into a managed reference with normal reference counting, unlike the IntPtr pair
        /// above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] only passes the reference to the callee. A null managed argument arrives as a null
        /// interface pointer.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// Without MarshalAs(I1), COM interop would pass a bool as a two-byte VARIANT_BOOL. Every
        /// I1 in this interface must therefore match a one-byte parameter or return on the native
        /// side, or later arguments are read at the wrong offsets.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad tree node is carried as an opaque IntPtr; the runtime neither inspects nor owns
        /// the memory behind it.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate([In] TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, [In] TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState([In] TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are passed by pointer, so the callee writes the corners straight into
        /// the caller's variables. C# still requires the caller to assign them before the call,
        /// even though they carry the result back.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns a rectangle as one TCoordRectWrapper value instead of through four ref ints like
        /// the method above.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads occupy two consecutive slots. COM has no
        /// overloading, so native callers tell them apart only by slot position, not by argument
        /// type.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The Guid travels by value as a 16-byte structure in both the getter and the setter.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of 16, 8 and 16 bits, and GetBitField1,
        /// GetState_BitField2 and GetState_BitField3 return the same widths. A C# caller holding an
        /// int must cast explicitly, and in an unchecked context the cast drops high bits. For
        /// example, (ushort)0x10001 passes 1.
        /// </summary>
        void SetBitField1([In] ushort argMask);
        void SetBitField2([In] byte argMask);
        void SetBitField3([In] ushort argMask);
        /// <summary>
        /// The selection memory is addressed by a caller-supplied int. The signature sets no range
        /// on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory([In] int argMemoryIndex);
        void SetProperty_InSelectionMemory([In] int argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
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
        /// The layer kind map crosses as an interface pointer, so the getter returns a reference to
        /// an object rather than a copy of a value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// MarshalAs(I4) restates the default four-byte signed layout of Int32 and changes nothing
        /// about how the value crosses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is unsigned 32-bit. vIndex and vTag are unsigned 16-bit and hold 0 to
        /// 65535, while IndexForSave is signed 32-bit.
        /// </summary>
        UInt32 GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Each paste and solder mask expansion value has a Direct-suffixed accessor here and a
        /// plain accessor further down. They are separate slots, and nothing in the signatures says
        /// whether they read the same storage.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        /// <summary>
        /// The data-model primitive comes back as an interface pointer, the same type that the
        /// second InitAfterCreation overload and Init accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters omit [In]. For by-value Int32 and enum arguments that makes no difference,
        /// because such values are only copied in.
        /// </summary>
        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(Int32 argValue);
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// Enabled has seven getters (plain, Direct, and one each for vNet, vPolygon, vComponent,
        /// vCoordinate and vDimension), followed by seven setters in the same order. The setters
        /// therefore do not sit next to their getters in the vtable.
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
        /// UniqueID crosses as a BSTR. The marshaler copies the returned BSTR into a managed string
        /// and frees it, and a null managed string is sent as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay is an eight-byte double in both directions.
        /// </summary>
        Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned by value, so the caller gets a copy rather than a reference.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error colour is an unsigned 32-bit value, matching the other colour accessors in
        /// this interface.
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
        /// PasteMaskPercent and PasteMaskManualPercent are doubles; the type puts no bound on them.
        /// </summary>
        Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is a single byte, so it can hold at most eight flag bits.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like the other IntPtr members, is passed as an opaque value with no
        /// lifetime handling by the runtime.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        /// <summary>
        /// Opacity is a four-byte float; the type puts no 0-to-1 or other range on it.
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
        /// <summary>
        /// FFPGAPin is another raw IntPtr, so the runtime does not check what it points to.
        /// </summary>
        System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit, spanning 0 to
        /// 4294967295. Reading them as Int32 would turn values above 2147483647 negative and
        /// misorder comparisons.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        /// <summary>
        /// The violation container crosses as an interface pointer, so the setter hands over a
        /// reference to a shared object, not a snapshot.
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
        /// The three link getters (VNext, VPrev, VTail) come first, then GetProperty_3DData, then
        /// the three setters. The slot order follows this grouping rather than getter-setter pairs.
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
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        /// <summary>
        /// The keepout restriction set is passed by value, so a caller changing its copy afterwards
        /// does not affect the stored value.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Get reports through two channels: the returned one-byte bool and the
        /// out bool. A managed implementation must assign the out value on every path, while a
        /// native one writes through the pointer it receives.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Custom pad shape data moves through an IParameterList interface pointer. The callee
        /// reads from or writes into the caller's list object, since only the pointer is copied.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify calls pass their push and pop choices as one-byte bools. EndModify and
        /// CheckEndModify instead take event data as an IntPtr, which the runtime passes through
        /// untouched.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// EndCancelModify and CheckEndOrCancelModify both take the finish flag first and the pop
        /// flag second. Swapping the arguments compiles silently because both are bool.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// This Replicate is a separate slot from the earlier Replicate and returns a different
        /// interface type for the same TCopyMode input.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation([In] RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// Getstate_x, Getstate_y, Setstate_x and Setstate_y are spelled with a lower-case "state".
        /// Native callers bind by slot, but managed callers must use these exact names.
        /// </summary>
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        Int32 ViolationCount();
        /// <summary>
        /// Every rectangle query here lists low X, low Y, high X and high Y in that order. A caller
        /// must pass its variables in the same order, and the compiler cannot catch a swap because
        /// all four are int.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This rectangle query also returns a one-byte bool, so a caller can tell from the result
        /// whether the four ref values were meant to be used.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();
        /// <summary>
        /// argGraphicalInterface is typed object but marshaled as an interface pointer, so any
        /// COM-visible object can be passed.
        /// </summary>
        TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
        /// Spatial registration and its cancellation receive the board as an
        /// IPrimitiveImplementation pointer rather than a dedicated board type.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is passed by ref, as a pointer to an interface pointer. The
        /// callee may therefore replace the caller's reference, not only fill the collection, so
        /// the caller should read the variable again after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// Int32 and int are the same type, so the mixed spelling in these signatures has no effect
        /// on layout. Each of these queries pairs a one-byte bool result with ref outputs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref int argAnchorIndex);
        /// <summary>
        /// Anchor indices here are plain ints, and the conversion back to a point writes through
        /// two ref ints.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// MoveByXY, FastMoveByXY and MoveToXY have the same two-Int32 shape, so calling the wrong
        /// one compiles.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);
        void SetState_RotateBy(Double argRotationAngle);
        /// <summary>
        /// The swap and mirror calls take an Int32 axis and a TMirrorOperation by value.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
        /// <summary>
        /// These descriptor and identifier strings all return as BSTRs, which the marshaler copies
        /// into managed strings and then frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come in unversioned, Version3, Version4, Version6 and
        /// Version7 forms. Of these, only Export_ToParameters_Version3 returns a result, a one-byte
        /// bool; the others return void.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace keeps its spelling as written. It sits between the Version7 pair
        /// and the Version3 pair, which fixes the slot positions of both.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes a one-byte bool and returns a primitive interface pointer.
        /// RevertPadTransformation takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// Mask expansion is queried per layer, with the layer wrapper passed by value.
        /// </summary>
        int MaskExpansion([In] TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion([In] TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// [In] applies to the container's interface pointer, not to the object behind it. The
        /// callee gets the same container and can add to it, because only the pointer is copied.
        /// The two bools follow in fixed order: last-state first, then via-treatment.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, [In] TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return plain Int32 values or enums by value, so each call hands
        /// back a copy.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
        Int32 GetState_Calculated_RoutingViaWidth();
        Int32 GetState_Calculated_ReliefConductorWidth();
        Int32 GetState_Calculated_ReliefEntries();
        Int32 GetState_Calculated_ReliefAirGap();
        Int32 GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        Int32 GetState_Calculated_SolderMaskExpansion();
        Int32 GetState_Calculated_PowerPlaneClearance();
        Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two convert in opposite directions between a double percentage and an Int32
        /// expansion on a given layer. Because the expansion is an integer, a round trip through
        /// both can lose the fractional part.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer([In] TV7_LayerWrapper argLayer, Double argMaskPercentage);
        Double GetState_MaskPercentageFromExpansionOnLayer([In] TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        /// <summary>
        /// Selection has two separate setters, SetProperty_Selected and SetSelectedBitField, each
        /// its own slot with a one-byte bool.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        /// <summary>
        /// Most flags from here on are a getter returning a one-byte bool followed by its setter in
        /// the next slot. DRCError's setter is named SetRealTimeDRCError, and IsGroup, IsSmartUnion
        /// and IsElectricalPrim have getters only.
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
        /// Saveability is asked per file format version, passed as a TAdvPCBFileFormatVersion
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable([In] TAdvPCBFileFormatVersion argRequiredVersion);
        UInt32 GetHighLightColor();
        /// <summary>
        /// Logical net, component and polygon come back as group interfaces, while the differential
        /// pair comes back as a primitive interface.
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
        /// The board origin is read as two separate Int32 calls, not as one point.
        /// </summary>
        Int32 GetBoardOriginX();
        Int32 GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight arguments in this order: enable flag, UInt32 colour, float
        /// opacity, Int32 argZ and argHeight, then floats argSX, argSY and argSZ. The colour and
        /// opacity types match the PreviewColor and PreviewOpacity accessors. Neighbours of the
        /// same type can be swapped without a compile error.
        /// </summary>
        void SetState_Preview([In, MarshalAs(UnmanagedType.I1)] bool argEnable, [In] UInt32 argColor, [In] float argOpacity, [In] Int32 argZ, [In] Int32 argHeight, [In] float argSX, [In] float argSY, [In] float argSZ);
        /// <summary>
        /// As with the other containers, only the interface pointer is copied, so the callee can
        /// add nets to the caller's list.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo and SameAs further down are separate slots with the same argument type, and
        /// they are not interchangeable by signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map before the board,
        /// but TryReplaceLayerByLayer takes the board first. Callers must follow each signature's
        /// order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// The keepout restriction set is passed by value and answered with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive receives an IProcPrimitive interface pointer, so the callee works on the
        /// caller's object rather than a copy.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// Scope expressions cross as BSTRs, with the getters for scope 1 and 2 grouped before the
        /// two setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The rule-system rule is held through an interface pointer, so the getter and setter pass
        /// references with normal COM reference counting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority and Priority are unsigned 16-bit values, ranging from 0 to 65535.
        /// </summary>
        ushort GetProperty_TmpPriority();
        void SetProperty_TmpPriority([In] ushort argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        /// <summary>
        /// The rule properties are declared as six getters (Comment, DefinedByLogicalDocument,
        /// IsAdvanced, LayerKind, Name, PassedCount) followed by six setters in the same order, so
        /// each getter and its setter are six slots apart.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Comment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        TRuleLayerKind GetProperty_LayerKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        Int32 GetProperty_PassedCount();
        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_LayerKind([In] TRuleLayerKind argValue);
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_PassedCount([In] Int32 argValue);
        /// <summary>
        /// Rule data crosses as a single BSTR in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Data();
        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// RuleEnabled is a separate slot and flag from the Enabled and DRCEnabled accessors
        /// declared elsewhere in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// Initialize takes another rule through this same interface, so the source may be either a
        /// native or a managed implementation.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IRuleImplementation argSourceRule);
        /// <summary>
        /// Both scope-kind checks take a TScopeKind by value and answer with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(TScopeKind argScopeKind);
        TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange takes the rule set by ref, so the callee can write into the caller's
        /// variable. EndChange marks it [In], so the marshaler is only asked to copy the value in.
        /// </summary>
        void BeginChange(ref TRuleSet argSavedOnlineDRCSet);
        void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetWhatsThisHelpString();
        /// <summary>
        /// The unary scope checks take one primitive and the binary ones take two. Each answers
        /// with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        Int32 GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DataSummaryString();
        /// <summary>
        /// The descriptor strings that depend on a pair of primitives take them in P1, P2 order and
        /// return BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// GetGridEntryValue takes an int index and two RT_PCB.IPCB_Primitive pointers, while the
        /// numbered GetGridEntry methods below take IPrimitiveImplementation pointers or nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// This variant adds a force-dialog flag after the graphical interface argument that
        /// Import_FromUser_Execute takes alone.
        /// </summary>
        TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// ActualCheck returns a container interface for the pair, so the caller gets a reference
        /// to an object rather than a count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetSearchKeywords();
        /// <summary>
        /// NetScope and RuleKind are enums passed by value without [In], which makes no difference
        /// for value arguments.
        /// </summary>
        TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(TNetScope argValue);
        TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(TRuleKind argValue);
        /// <summary>
        /// FillHighlightParameters writes into the caller's parameter list, since only its
        /// interface pointer is copied.
        /// </summary>
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Each scope has its own reset and update call, and the updates take an Int32
        /// argPostIndex.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(Int32 argPostIndex);
        void UpdateScope2Evaluator(Int32 argPostIndex);
        /// <summary>
        /// GetGridEntry0Value and GetGridEntry5Value to GetGridEntry7Value take no arguments, while
        /// GetGridEntry1Value to GetGridEntry4Value take the two primitives. All of them return
        /// BSTRs and occupy consecutive slots in numeric order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry7Value();
    }
}
