/*
 * Declares a COM-visible, IUnknown-based interface for an accordion object. It extends the
 * abstract accordion contract with the general primitive surface (state, flags, layers, masks,
 * geometry, registration, parameter import and export) and then with accordion-specific members
 * for tuning segments, bounding polygon, central line, settings controller, accordion list and
 * length reporting. Each member becomes a vtable slot in declaration order. Adding, removing or
 * reordering members therefore changes the binary layout any native caller bound to this
 * interface's GUID relies on. Marshaling attributes fix the wire format: booleans as one byte,
 * strings as BSTRs, object references as COM interface pointers and raw native handles as
 * pointer-sized nint. Parameter names tie several members into groups, such as the push and pop
 * flags of BeginModify and CancelModify with PushState and PopState.
 */
using System;
using System.Runtime.InteropServices;
using TSelectedObjectsClass_intf;

namespace AccordionObject_intf
{
    /// <summary>
    /// InterfaceIsIUnknown makes this a pure vtable interface with no IDispatch, so late-bound
    /// callers cannot invoke members by name. Only early-bound clients that know the slot layout
    /// can use it. The GUID is the interface identity used by QueryInterface, so changing it breaks
    /// any caller asking for the old one.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("54cd664a-4f4d-53b0-9c34-8f9c78663950")]
    public interface IAccordionObjectImplementation : AbstractAccordionObject_intf.IAbstractAccordionObjectImplementation
    {
         /// <summary>
         /// The returned nint is a raw pointer-sized value: 8 bytes in a 64-bit process, 4 in a
         /// 32-bit one. The marshaler does no reference counting or lifetime tracking on it, so
         /// ownership follows whatever the implementation and its paired setter agree on.
         /// </summary>
         nint GetOrCreateNativeWrapper();
         /// <summary>
         /// Takes the same raw pointer-sized value the getter returns. Nothing in the signature
         /// ties it to a managed object, so a stale value passed here is not detected by interop.
         /// </summary>
         void SetNativeWrapper( [In] nint argValue);
         /// <summary>
         /// For a System.Object, UnmanagedType.Interface behaves like IUnknown. Native code hands
         /// back an IUnknown pointer and managed code receives a runtime-callable wrapper, or the
         /// original managed object if it came from managed code.
         /// </summary>
         [return: MarshalAs(UnmanagedType.Interface)]
         object GetOrCreateManagedWrapper();
         /// <summary>
         /// The argument crosses as an IUnknown pointer, so any managed or COM object can be
         /// passed. A null reference crosses as a null pointer.
         /// </summary>
         void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
         /// <summary>
         /// UnmanagedType.I1 sends the flag as a single byte (0 for false, 1 for true) instead of
         /// the default four-byte Win32 BOOL. This matters for a native implementation reading
         /// exactly one byte.
         /// </summary>
         void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
         [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
         nint GetProperty_vQuadTreeNode();
         void SetProperty_vQuadTreeNode( [In] nint argValue);
         [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
         /// <summary>
         /// The target is passed as an input interface pointer, so the callee works on the caller's
         /// object directly; the [In] attribute only governs how the pointer itself is marshaled.
         /// The copy mode enum crosses as its underlying integer.
         /// </summary>
         void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
         /// <summary>
         /// PushSelfOnly takes no copy mode, unlike PushState below, which receives a TCopyMode.
         /// </summary>
         void PushSelfOnly();
         /// <summary>
         /// Pairs by name with PopState and with the argDoPushState and argDoPopState flags on the
         /// modify methods. Callers mixing direct pushes with those flags should keep pushes and
         /// pops balanced.
         /// </summary>
         void PushState(RT_PCB.TCopyMode argCopyMode);
         void PopState();
         void ClearLastState();
         /// <summary>
         /// The four ref ints are marshaled in and out. C# requires them to be definitely assigned
         /// before the call, and the caller reads the low and high corners from them afterwards.
         /// </summary>
         void GetState_BoundingRectangle(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
        /// <summary>
        /// Returns the same kind of rectangle as the ref-int form above, but as a wrapper struct by
        /// value, so the caller gets a copy rather than a live view.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
         /// <summary>
         /// Has an overload right after it. COM has no overloading: each form gets its own vtable
         /// slot, and exported type libraries give the later one a decorated name such as a numeric
         /// suffix.
         /// </summary>
         void InitAfterCreation();
         /// <summary>
         /// Takes a data-model primitive, as Init does further down. The two signatures match but
         /// they are separate slots, so calling one does not reach the other's implementation
         /// through interop.
         /// </summary>
         void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
         [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
         void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
         /// <summary>
         /// System.Guid is a 16-byte blittable struct, returned and passed by value with no
         /// marshaling conversion.
         /// </summary>
         Guid GetGuid();
         void SetGuid( System.Guid argGuid);
         /// <summary>
         /// The three SetBitField methods take masks of 16, 8 and 16 bits, matching the widths of
         /// GetBitField1, GetState_BitField2 and GetState_BitField3. In C#, passing a wider value
         /// needs an explicit cast that drops high bits: unchecked (byte)0x1FF is 0xFF.
         /// </summary>
         void SetBitField1(ushort argMask);
         /// <summary>
         /// A byte mask covers 0 to 255 only; see the cast rule above for wider values.
         /// </summary>
         void SetBitField2(byte argMask);
         void SetBitField3(ushort argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
         /// <summary>
         /// Index and flag are separate arguments, so the setter changes one slot at a time.
         /// </summary>
         void SetProperty_InSelectionMemory(int argMemoryIndex,[MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
         void SetProperty_IsPreRoute( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
         void SetProperty_DanglingEnd1( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
         void SetProperty_DanglingEnd2( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
         void SetProperty_ForceHollowDashedDraw( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
         void SetProperty_ForceHollowHatchedDraw( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
         void SetProperty_InBackground( [In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
         void  SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
         /// <summary>
         /// Unlike its two siblings this getter has no State_ prefix; names stand as declared and
         /// each is a separate slot.
         /// </summary>
         ushort GetBitField1();
         byte GetState_BitField2();
         ushort GetState_BitField3();
         /// <summary>
         /// Signed 32-bit, while the related vIndex and vTag accessors are unsigned 16-bit. Values
         /// above 65535 cannot pass through those.
         /// </summary>
         int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
         /// <summary>
         /// Unsigned 32-bit: ranges 0 to 4294967295, and a C# int must be cast to pass through.
         /// </summary>
         uint GetState_LocalUniqueID();
         /// <summary>
         /// ushort range is 0 to 65535; an int above that needs a cast and is truncated, e.g.
         /// unchecked (ushort)70000 is 4464.
         /// </summary>
         ushort GetState_vIndex();
         ushort GetState_vTag();
         void SetState_IndexForSave([In] int argValue);
         void SetState_vIndex([In] ushort argValue);
         void SetState_vTag([In] ushort argValue);
         void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask accessors form a separate set from the non-Direct paste and solder
        /// accessors further down. Both sets use the same mode enum and int amounts but occupy
        /// different slots.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
         void  SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
         int GetState_PasteMaskManualExpansionDirect();
         void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
         void  SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
         int GetState_SolderMaskManualExpansionDirect();
         void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
         /// <summary>
         /// The non-Direct mask group splits each mask into expansion, manual expansion and mode,
         /// for paste and solder alike.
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
         /// <summary>
         /// Each Enabled setter crosses as a one-byte boolean.
         /// </summary>
         void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
         void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The returned BSTR is allocated by the callee. The marshaler copies it into a managed
        /// string and then frees it with SysFreeString, so managed callers never free it
        /// themselves.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
         /// <summary>
         /// For an [In] BSTR the marshaler allocates a temporary BSTR for the call and frees it
         /// afterwards, so a native implementation must copy the text to keep it.
         /// </summary>
         void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
         void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// Propagation delay crosses as a 64-bit double with no marshaling conversion.
         /// </summary>
         double GetState_PropagationDelay();
         void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
         void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
         /// <summary>
         /// TObjectId crosses by value as the enum's underlying integer.
         /// </summary>
         RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
         void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// The layer wrapper struct is passed and returned by value.
         /// </summary>
         RT_PCB.TV7_LayerWrapper GetInstance_Layer();
         void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
         /// <summary>
         /// The color comes back as a raw 32-bit unsigned value; its channel layout is not stated
         /// here.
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
         void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// Paste mask percentages are doubles with a separate UsePercent flag, so a percent value
         /// and a fixed expansion can be stored side by side.
         /// </summary>
         double GetState_PasteMaskPercent();
         void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
         void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         double GetState_PasteMaskManualPercent();
         void SetState_PasteMaskManualPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
         void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// Selection memory flags are one byte, so eight bits are available.
         /// </summary>
         byte GetOperState_SelectionMemoryFlags();
         void SetOperState_SelectionMemoryFlags( byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
         void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
         void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
         /// <summary>
         /// Connective node is a raw nint and gets no interop lifetime handling, like the native
         /// wrapper pointer.
         /// </summary>
         nint GetOperState_ConnectiveNode();
         void SetOperState_ConnectiveNode( nint argValue);
         /// <summary>
         /// PreviewColor (uint) and PreviewOpacity (float) match the argColor and argOpacity types
         /// of SetState_Preview.
         /// </summary>
         uint GetOperState_PreviewColor();
         void SetOperState_PreviewColor( uint argValue);
         float GetOperState_PreviewOpacity();
         void SetOperState_PreviewOpacity( float argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
         void SetOperState_vPolygon( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
         void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
         void SetOperState_vCoordinate( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
         void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
         void SetOperState_vLibComponent( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// IntPtr and nint are the same runtime type, so this getter and its nint setter exchange
        /// identical values.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();
         void SetOperState_FFPGAPin( [In] nint argValue);
         /// <summary>
         /// SubPolyIndex and UnionIndex are signed ints, so a negative value can be stored.
         /// </summary>
         int GetOperState_SubPolyIndex();
         void SetOperState_SubPolyIndex([In] int argValue);
         /// <summary>
         /// Deletion, touch and creation timestamps are unsigned 32-bit counters; the unit is not
         /// stated in the signatures.
         /// </summary>
         uint GetOperState_DeletionTimestamp();
         void SetOperState_DeletionTimestamp([In] uint argValue);
         uint GetOperState_TouchTimestamp();
         void SetOperState_TouchTimestamp([In] uint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
         void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
         void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
         void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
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
         void SetOperState_vNet( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
         int GetOperState_UnionIndex();
         void SetOperState_UnionIndex([In] int argValue);
         uint GetOperState_CreationTimestamp();
         void SetOperState_CreationTimestamp([In] uint argValue);
        /// <summary>
        /// The keepout restriction set crosses by value as its underlying integer.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
         void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
         bool Get_KeepoutEnabled();
         /// <summary>
         /// Stores one boolean per expression index; the index range is not constrained by the
         /// signature.
         /// </summary>
         void ExpressionResults_Set(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
         bool ExpressionResults_Get(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
         bool ExpressionResults_Clear();
         void SwapLayerPairsForCustomMaskLayers();
         void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         /// <summary>
         /// Init and the second InitAfterCreation overload share a signature but are separate
         /// slots.
         /// </summary>
         void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
         /// <summary>
         /// The modify family takes flags named after the state stack: Begin with a push flag,
         /// Cancel with a pop flag and End with a raw event-data pointer.
         /// </summary>
         void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
         /// <summary>
         /// Event data is a raw nint, so whatever it points to is not marshaled or kept alive by
         /// interop.
         /// </summary>
         void EndModify( [In] nint argEventData);
         void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         /// <summary>
         /// Takes both a finish flag and a pop flag, combining the choices of EndModify and
         /// CancelModify in one call.
         /// </summary>
         void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,[In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         /// <summary>
         /// Check-prefixed variants mirror BeginModify, CancelModify and EndModify with the same
         /// parameter types in their own slots.
         /// </summary>
         void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
         void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,[In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         void CheckEndModify( [In] nint argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
         RT_PCB.TViewableObjectID GetState_ViewableObjectID();
         void SetState_Default();
         RT_PCB.TCoordPointWrapper GetState_Location();
         /// <summary>
         /// Getstate_x and Getstate_y return the coordinates separately that GetState_Location
         /// returns together as a point wrapper.
         /// </summary>
         int Getstate_x();
         int Getstate_y();
         void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
         void Setstate_x([In] int argx);
         void Setstate_y([In] int argy);
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetState_StrictHitTest(int argHitX,int argHitY);
         int ViolationCount();
         /// <summary>
         /// Each BoundingRectangle variant (for jumping, selection, children, painting, with solder
         /// mask) uses the same four in/out ints.
         /// </summary>
         void GetState_BoundingRectangle_ForJumping(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
         void GetState_BoundingRectangleForSelection(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
         void GetState_BoundingRectangleChildren(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
         void GetState_BoundingRectangleForPainting(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
         void GetState_BoundingRectangleWithSolderMask(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetState_BoundingRectangle_OnLayer( RT_PCB.TV7_LayerWrapper argL,ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser takes the graphical interface as a bare IUnknown and returns a change
        /// scope. The PreProcess, Execute and PostProcess members split the same import into
        /// separate calls.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser( [In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
         void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute( [In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
         void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsFreePrimitive();
         void RepositionInSpatialTree();
        /// <summary>
        /// Returns a one-byte boolean, unlike the void SetState_LayersUsed after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
         bool SetState_XSizeYSize();
         void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsRedundent();
         /// <summary>
         /// Registration with the primary and spatial warehouses each has a matching cancel method.
         /// The spatial pair takes the board as a generic primitive.
         /// </summary>
         void On_RegisterWithPrimaryWarehouse();
         void On_CancelPrimaryWarehouseRegistration();
         void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
         void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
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
         bool ClosestHotSpot(int argLocX,int argLocY,ref int argHotSpotX,ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
         bool ClosestAnchor_Coord(int argLocX,int argLocY,ref int  argAnchorX,ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
         bool ClosestAnchor_Index(int argLocX,int argLocY,ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
         bool AnchorIndexToCoord(int argAnchorIndex,ref int argAnchorX,ref int argAnchorY);
         void HighLight();
         void ConnectivelyInValidate();
         void HideNetConnects();
         void ShowNetConnects();
         void HideNetJumpers();
         void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
         bool SetState_FromParameters( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
         bool PrepareForParametricPlacement( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         /// <summary>
         /// Move and rotation members take integer coordinates and double angles; FastMoveByXY is a
         /// separate slot from MoveByXY with the same signature.
         /// </summary>
         void FreeRotate(int argx,int argy);
         void MoveByXY(int argx,int argy);
         void FastMoveByXY(int argx,int argy);
         void MoveToXY(int argx,int argy);
         void SetState_RotateBy(double argRotationAngle);
         /// <summary>
         /// SwapToOtherSide and Mirror take the same axis int and mirror operation enum.
         /// </summary>
         void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
         void SetState_Mirror(int argAxis,RT_PCB.TMirrorOperation argMirrorOperation);
         void SetState_SwapLayerPairs();
         void SetState_RotateAroundXY(int argx,int argy,double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetState_DragTest(int argPntX,int argPntY);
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
         /// Import and export come in unversioned, Version3, Version4, Version6 and Version7 forms,
         /// each in its own slot. Only Export_ToParameters_Version3 returns a boolean.
         /// </summary>
         void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);
         void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);
         void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         /// <summary>
         /// Returns a plain int count; the unit is not stated in the signature.
         /// </summary>
         int RequiredParamterSpace();
         void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
         bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
         void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsRoom();
        /// <summary>
        /// The UseOwner variants return object id and lock state without a primitive argument.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetState_LockedUseOwner();
         /// <summary>
         /// MaskExpansion returns an int amount for a layer, while HasMaskExpansion returns a
         /// one-byte yes/no for the same layer type.
         /// </summary>
         int MaskExpansion([In] RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
         bool HasMaskExpansion([In] RT_PCB.TV7_LayerWrapper argMaskLayer);
         void NormalizeComponentRotation();
         void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
         bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
         bool HasSolderMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,[In][MarshalAs(UnmanagedType.I1)] bool argIsLastState,[In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
         /// <summary>
         /// Returns nothing, so its results can only reach the caller through the container it is
         /// given.
         /// </summary>
         void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,RT_PCB.TV7_LayerWrapper argLayer);
         void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
         /// <summary>
         /// The Calculated getters each return an int or an enum and take no arguments.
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
         /// Converts a percentage to an expansion on a layer, and the next member converts back.
         /// Rounding through the int can make a round trip return a slightly different percentage.
         /// </summary>
         int GetState_MaskExpansionFromPercentageOnLayer( [In] RT_PCB.TV7_LayerWrapper argLayer,[In] double argMaskPercentage);
         double GetState_MaskPercentageFromExpansionOnLayer( [In] RT_PCB.TV7_LayerWrapper argLayer,[In] int argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetProperty_Selected();
         void SetProperty_Selected( [MarshalAs(UnmanagedType.I1)] bool argB);
         void SetSelectedBitField( [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
         bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
         void SetPrimUsed( [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
         void SetRealTimeDRCError( [MarshalAs(UnmanagedType.I1)] bool argB);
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
         void SetIsTenting( [MarshalAs(UnmanagedType.I1)] bool argB);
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
         /// Sets preview state in one call with eight by-value arguments: enable flag, color,
         /// opacity, an int Z and height, and three float scale factors.
         /// </summary>
         void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity,int argZ,int argHeight,float argSX,float argSY,float argSZ);
         void GatherConnectedNets( [In][MarshalAs(UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation argNetList);
         void SwapAssemblyTestPoint();
         void SwapFabricationTestPoint();
         void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsEqualTo( [In][MarshalAs(UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
         bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
         RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        [return: MarshalAs(UnmanagedType.I1)]
         bool TryReplaceLayerByKind( [In][MarshalAs(UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
         bool TryReplaceLayerByKindMap( [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
         void TryReplaceLayerByLayer( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,[In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
         void SwitchOnManualExpansionMode( [In] RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
         bool InKeepoutRestriction( RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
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
         void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
         void HandleBeforeClear();
         void HandleClear();
         void Import_KeepoutRestrictions( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
         void Export_KeepoutRestrictions( [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
         bool ConvertToKeepoutPrim();
        [return: MarshalAs(UnmanagedType.I1)]
         bool ConvertKeepoutToPrim();
         void SetKeepoutPrimDefaultValues( [In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsPrimitiveInKeepoutRestriction( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
         /// <summary>
         /// X1, X2, Y1 and Y2 are separate int properties, and RectHeight and RectWidth have
         /// getters only.
         /// </summary>
         int GetProperty_X1();
         void SetProperty_X1( [In] int argValue);
         int GetProperty_X2();
         void SetProperty_X2( [In] int argValue);
         int GetProperty_Y1();
         void SetProperty_Y1( [In] int argValue);
         int GetProperty_Y2();
         void SetProperty_Y2( [In] int argValue);
         double GetProperty_Area();
         void SetProperty_Area( [In] double argValue);
         double GetProperty_Rotation();
         void SetProperty_Rotation( [In] double argValue);
         int GetProperty_RectHeight();
         int GetProperty_RectWidth();
         /// <summary>
         /// The native rectangle setter takes four ints by value, and the getter returns them
         /// through four ref ints.
         /// </summary>
         void SetState_NativeRectangle(int argLowX,int argLowY,int argHighX,int argHighY);
         void GetState_NativeRectangle(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
         RT_PCB.TSmartUnionObjectType GetProperty_UnionType();
         void SetProperty_UnionType( [In] RT_PCB.TSmartUnionObjectType argValue);
        RT_PCB.TCoordPointWrapper GetProperty_Size();
         void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowUnionShape();
         void SetProperty_ShowUnionShape([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ExpansionEnabled();
         void SetProperty_ExpansionEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RotationHandleEnabled();
         void SetProperty_RotationHandleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseMiddleHandles();
         void SetProperty_UseMiddleHandles([In][MarshalAs(UnmanagedType.I1)] bool argValue);
         int GetProperty_RotationHandleOffset();
         void SetProperty_RotationHandleOffset([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoDeregisterable();
         void SetProperty_AutoDeregisterable([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PlaceHolderLocation is a point wrapper by value; MoveByPlaceHolder takes no arguments.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();
         void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Mirror();
         void SetProperty_Mirror([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TCoordPointWrapper GetState_RotationCenter();
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetState_SharedPrimitives();
         void DoDraw([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
         void Invalidate();
         void Refresh();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation AddLine(int argx1,int argy1,int argx2,int argy2,int argLineWidth,[MarshalAs(UnmanagedType.I1)] bool argRelative);
        [return: MarshalAs(UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation  AddArc(int argCx,int argCy,int argRadius,int argLineWidth,double argngle1,double argngle2);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation  AddText([In] RT_PCB.TCoordRectWrapper argRect, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation  AddText(int argx1,int argy1,[In][MarshalAs(UnmanagedType.BStr)] string argString,[In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings,int argTextWidth,int argTextHeight,ref RT_PCB.TCoordPointWrapper argTextSize,[MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(int argx1,int argy1,[In][MarshalAs(UnmanagedType.BStr)] string argString,[In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings,ref RT_PCB.TCoordPointWrapper argTextSize,[MarshalAs(UnmanagedType.I1)] bool argDoNotDraw,[MarshalAs(UnmanagedType.I1)] bool argIsBold);
         /// <summary>
         /// CalculateTextRect has two overloads: one measures an existing text object, the other a
         /// string at a location with a template.
         /// </summary>
         RT_PCB.TCoordRectWrapper CalculateTextRect([In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);
         RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation,[In][MarshalAs(UnmanagedType.BStr)] string argText,[In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
         void FreePrimitives();
         /// <summary>
         /// Group warehouse registration and board registration each pair a register member with a
         /// cancel or unregister member of the same signature.
         /// </summary>
         void RegisterWithGroupWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
         void CancelGroupWarehouseRegistration( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
         void RegisterOnBoard( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
         void UnRegisterFromBoard( [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        RT_PCB.TCoordPointWrapper GetState_BasePoint();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();
        /// <summary>
        /// Passes the move offset or position as two ints together with the moved primitive.
        /// </summary>
        void NotifyPrimitiveMove(int argx,int argy, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
         void SetState_PrimitivesLocked( [MarshalAs(UnmanagedType.I1)] bool argLocked);
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetState_PrimitivesLocked();
        /// <summary>
        /// GetState_RotationHandle has three forms: a struct return, one point through ref ints,
        /// and two points through ref ints. Each is a separate slot.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationHandle();
         void GetState_RotationHandle(ref int argPntX,ref int argPntY);
         void GetState_RotationHandle(ref int argPntX,ref int argPntY,ref int argPnt1X,ref int argPnt1Y);
         void GetState_RotationCenter(ref int argPntX,ref int argPntY);
         /// <summary>
         /// Takes a BSTR copied for the call only; the implementation must copy it to keep it.
         /// </summary>
         void FromString([In][MarshalAs(UnmanagedType.BStr)]string argStr);
         void UpdateDynamicDrawPrimitives();
         void MoveByPlaceHolder();
         void UpdateBoundingRect();
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetState_Valid();
         void SetState_Alignment([In] RT_PCB.TSmartUnionAlignmentType argValue);
         int GetState_MaxHeight();
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsAccessible(RT_PCB.TEditingAction argAction);
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsClearAllowedFor([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsRigid();
        [return: MarshalAs(UnmanagedType.I1)]
         bool Owns([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
         void RebuildAfterLoad();
         /// <summary>
         /// The callback is an input interface pointer. The flag chooses whether smart unions are
         /// included.
         /// </summary>
         void EnumObjects([MarshalAs(UnmanagedType.I1)]bool argAddSmartUnions,[In][MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);
         void DeleteObjectsFromUnion();
         void CollectObjectsToUnionFromBoard();
        [return: MarshalAs(UnmanagedType.I1)]
         bool AllowSelectPrimsInUnion();
         void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);
         /// <summary>
         /// PlaceInSelection overloads differ only in the interface type of the argument, so
         /// calling it with a null literal is a C# ambiguity error unless the null is cast to one
         /// of the types.
         /// </summary>
         void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);
         void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
         void RemoveFromSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsPrimitiveValidForUnion([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
         bool EditingHandlesEnabled();
         void SetSeedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
         /// <summary>
         /// Start and End coordinates have separate int getters and setters; the getter names stand
         /// as declared.
         /// </summary>
         int GetPorperty_StartX();
         void SetProperty_StartX([In] int argValue);
         int GetProperty_StartY();
         void SetProperty_StartY([In] int argValue);
         int GetPrperty_EndX();
         void SetProperty_EndX([In] int argValue);
         int GetProperty_EndY();
         void SetProperty_EndY([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_AccordionMakerSettings GetProperty_SettingsController();
         void  SetProperty_SettingsController([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_AccordionMakerSettings argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_BoundingPolygon();
         void  SetProperty_BoundingPolygon([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);
         int GetProperty_LeftSegmentInd();
         void SetProperty_LeftSegmentInd([In] int argValue);
         int GetProperty_RightSegmentInd();
         void SetProperty_RightSegmentInd([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Editing();
         void SetProperty_Editing([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_SegmentsToTune();
         void SetProperty_SegmentsToTune([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
         /// <summary>
         /// MakerList crosses as a raw nint with no interop lifetime handling.
         /// </summary>
         nint GetProperty_MakerList();
         void SetProperty_MakerList([In] nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_SeedPrimitive();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_CentralLine();
         void SetProperty_CentralLine([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetProperty_Valid();
         void SetProperty_Valid([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
         bool GetProperty_Internal();
         void SetProperty_Internal([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Boardobj_intf.IBoardImplementation GetProperty_UnionBoard();
         void SetProperty_UnionBoard([In][MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractAccordionObject_intf.IAbstractTunableSegmentListImplementation GetProperty_TunableSegmentList();
         void UpdateDrivenPrimitive();
         /// <summary>
         /// Connection and estimated lengths are ints with no unit in the signature.
         /// </summary>
         int GetConnecitonLength();
         int GetEstimatedLength();
         /// <summary>
         /// Gauge is a raw nint; the later UpdateGauge_IAccordionObjectImplementation adds a
         /// position argument in its own slot.
         /// </summary>
         void UpdateGauge([In] nint argGauge,int argX,int argY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStatusString();
         /// <summary>
         /// PrepareTracks takes a flag about recalculating target length. CommitTracksChange and
         /// CancelTracksChange are the two ways to finish by name.
         /// </summary>
         void PrepareTracks( [MarshalAs(UnmanagedType.I1)] bool argRecalcTargetLength);
         void CommitTracksChange();
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsBoundingPolygonValid();
         void CancelTracksChange();
         void RebuildSourceNet();
        [return: MarshalAs(UnmanagedType.I1)]
         bool BeginApplyNewParamsFromPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
         void EndApplyNewParamsFromPrimitive([MarshalAs(UnmanagedType.I1)]bool argNeedsToRebuild);
        [return: MarshalAs(UnmanagedType.I1)]
         bool UpdateNetByPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
         bool UpdateLayerByPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
         void ViewManager_UpdateNetLengthsByNet();
         /// <summary>
         /// Takes old and new nets as group interfaces; both cross as input pointers.
         /// </summary>
         void ExchangeNetInside([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argOldNet,[In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNewNet);
        [return: MarshalAs(UnmanagedType.I1)]
         bool IsAccordionValid();
         void SetActualMatchedLengthRuleField([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_MatchedNetLengthsConstraint argRule);
         void Rebuild();
        [return: MarshalAs(UnmanagedType.I1)]
        bool RebuildAfterSettingChanged();
         int SegmentsToTuneCount();
         /// <summary>
         /// Four out ints return one segment's endpoints for an index. SegmentsToTuneCount gives
         /// the count to iterate against.
         /// </summary>
         void GetSegmentToTune([In] int argIndex, out int argx1, out int argy1, out int argx2, out int argy2);
         /// <summary>
         /// Track and arc export take a name prefix and a one-byte flag for exporting the net.
         /// </summary>
         void Export_Track([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argP, [In][MarshalAs(UnmanagedType.BStr)] string argPrefix, [MarshalAs(UnmanagedType.I1)]bool argExportNet);
         void Export_Arc([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argP, [In][MarshalAs(UnmanagedType.BStr)] string argPrefix, [MarshalAs(UnmanagedType.I1)]bool argExportNet);
        [return: MarshalAs(UnmanagedType.I1)]
         bool Import_Track([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.BStr)] string argPrefix, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNet, [MarshalAs(UnmanagedType.Interface)] out Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
         bool Import_Arc([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.BStr)] string argPrefix, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNet, [MarshalAs(UnmanagedType.Interface)] out Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
         bool Import_Prim([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][MarshalAs(UnmanagedType.BStr)] string argPrefix, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNet, [MarshalAs(UnmanagedType.Interface)] out Datalib0_intf.IPrimitiveImplementation argPrimitive);
         void EnsureSettingsControllerCreated([MarshalAs(UnmanagedType.I1)] bool argIsDiffPair);
         void AddToPrimitiveToNetMap([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In][MarshalAs(UnmanagedType.BStr)] string argNetName);
         /// <summary>
         /// The accordion list has count, indexed access, clear and add members, and the
         /// segments-to-tune list mirrors them.
         /// </summary>
         int AccordionListCount();
         [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation AccordionListAt(int argIndex);
         void AccordionListClear();
         void AddToAccordionList([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation SegmentsToTuneAt(int argIndex);
         void SegmentsToTuneClear();
         void AddToSegmentsToTune([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
         /// <summary>
         /// Takes an item function interface to apply across the accordion list.
         /// </summary>
         void ProcessAccordionList([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argProc);
         void SetTuningTypeInternal();
         void RebuildBoundingPolygon();
         void AdjustAccordionMaker();
         void CalculateAccordion();
         void InvalidateDynamicPrimitives();
        [return: MarshalAs(UnmanagedType.I1)]
         bool HasActualPrimitives();
         void OnStart();
         void CommitChanges();
         void CancelChanges();
         void UpdateObject();
         void OnSettingsChanged();
         void RemovePrimList();
         void ResetAccordion();
         void RemoveRedundancy();
         void ReverseStartEnd();
         void UpdateLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
         /// <summary>
         /// Current and resistance are returned as doubles.
         /// </summary>
         double GetState_Current();
         double GetState_Resistance();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Serialize();
         void Deserialize([In][MarshalAs(UnmanagedType.BStr)] string argData);
        [return: MarshalAs(UnmanagedType.BStr)]
        string HashedState();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CentralLineData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_BoundingPolygonData();
         /// <summary>
         /// Carries an interface-name suffix, which gives this initializer a name distinct from the
         /// other InitAfterCreation forms. It takes the board, a primitive, the clicked point and a
         /// one-byte internal flag.
         /// </summary>
         void InitAfterCreation_IAccordionObjectImplementation([In][MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP,int argClickedX,int argClickedY, [MarshalAs(UnmanagedType.I1)]bool argInternal);
         /// <summary>
         /// Accordion length is an int and net name a BSTR, each with a setter declared separately
         /// below.
         /// </summary>
         int GetState_AccordionLength();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_NetName();
         void SetProperty_AccordionLength([In] int argValue);
         void SetProperty_NetName([In][MarshalAs(UnmanagedType.BStr)]string argValue);
         void UpdateGauge_IAccordionObjectImplementation([In] nint argGauge, int argPosition,int argX,int argY);
         /// <summary>
         /// Takes signal and routed lengths as ints. ViewManager_UpdateNetLength and ReportLengths
         /// take the same pair.
         /// </summary>
         void TryUpdateGauge(int argSignalLength,int argRoutedLength);
         void ViewManager_UpdateNetLength(int argSignalLength,int argRoutedLength);
         void ReportLengths(int argSignalLength,int argRoutedLength);
         /// <summary>
         /// Both invalidation members take no arguments and return nothing.
         /// </summary>
         void BoundingBoxInvalidate();
         void LengthAndDelayInvalidate();
    }
}
