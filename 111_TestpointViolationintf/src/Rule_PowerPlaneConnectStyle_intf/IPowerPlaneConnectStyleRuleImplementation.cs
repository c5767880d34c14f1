/*
 * Declares a single COM interface through which native and managed code drive one rule object that
 * carries the full member set of a board primitive together with rule members and power plane
 * connect settings. The members fall into groups: pairing native and managed wrappers, bracketing
 * edits with modify calls and saved state, flags and owner links, geometry queries and transforms,
 * parameter-list import and export in several numbered formats, rule scoping and checking, and
 * plane connect parameters kept per primitive type. BeginModify and CancelModify take flags named
 * for pushing and popping state, which ties the modify bracket to PushState and PopState.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_PowerPlaneConnectStyle_intf
{
    /// <summary>
    /// InterfaceIsIUnknown means there is no IDispatch, so callers bind only through vtable slots
    /// in declaration order, and the Guid is the IID used by QueryInterface. Inserting, removing,
    /// reordering or re-typing a member shifts the slots that native callers were built against. In
    /// .NET COM interop the inherited IRuleImplementation does not add slots here: this vtable
    /// holds only the members declared in this interface, after the three IUnknown slots.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f23b19ad-bcaf-5a34-8ca7-e5280beca5f0")]
    [ComVisible(true)]
    public interface IPowerPlaneConnectStyleRuleImplementation : Rule_Abstract_intf.IRuleImplementation
    {
        /// <summary>
        /// The native wrapper is a raw IntPtr, so the interop layer neither reference-counts nor
        /// frees it. Its lifetime depends entirely on the implementation and on DoDispose.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper([In] IntPtr argValue);

        /// <summary>
        /// An object marshaled as UnmanagedType.Interface travels as an IUnknown pointer. The
        /// runtime wraps it in a callable wrapper that handles AddRef and Release, unlike the
        /// IntPtr native wrapper above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// argDestroyNativeWrapper crosses as one byte (I1), not as the four-byte Win32 BOOL or the
        /// two-byte VARIANT_BOOL. Native callers must pass a single byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The saved state is returned as the contained-object interface, not as this one. Callers
        /// that need rule or primitive members on it must QueryInterface for them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// vQuadTreeNode is an opaque native pointer that is passed through unchanged. The
        /// signature gives no type or ownership, so the getter and setter only move the address.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation take the same copy mode but return
        /// different interface types. They occupy two separate slots, and a caller picks whichever
        /// interface it needs back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// CopyTo writes into an object the caller already holds. [In] on the pointer only controls
        /// which way the reference itself is marshaled; the target object is still updated through
        /// it.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// PushSelfOnly takes no TCopyMode, while PushState does. This is the only push variant
        /// whose copy depth the caller cannot choose.
        /// </summary>
        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four corners come back through ref ints. C# requires each variable to be assigned
        /// before the call, so callers pass placeholders, for example four zeros, and read the
        /// results afterwards. Get_BoundingRectangle returns the same kind of data as one struct.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// Each overload of InitAfterCreation has its own vtable slot in declaration order. When
        /// exported to a type library, the second overload is renamed with a numeric suffix, so
        /// native code sees two differently named methods.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses as the 16-byte GUID structure passed by value.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field masks are 16, 8 and 16 bits wide. They match the widths returned by
        /// GetBitField1, GetState_BitField2 and GetState_BitField3, so a value read from one getter
        /// fits its setter.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// argMemoryIndex is a plain int, and the signature places no range on it. Any bounds
        /// checking is left to the implementation.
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

        /// <summary>
        /// WasInBoard has a getter and no setter in this interface, so callers can only read it
        /// here. IsEmbeddedComponentCavity and GetIsModified are likewise read-only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed int, while vIndex and vTag are ushort values limited to 0 to
        /// 65535. A larger index cannot be stored in vIndex without truncation.
        /// </summary>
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
        /// The Direct mask accessors are separate slots from the plain paste and solder mask
        /// accessors further down, which use the same types. Calling one pair does not go through
        /// the other's slot.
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

        /// <summary>
        /// These undecorated getters and setters return or take ints and TMaskExpansionMode values
        /// by value. Enums cross as their underlying integer.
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
        /// Enabled is exposed as seven separate flags: the plain one, Direct, and one each for
        /// vNet, vPolygon, vComponent, vCoordinate and vDimension. Each has its own getter and
        /// setter, so setting one does not set the others through these slots.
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
        /// UniqueID crosses as a BSTR. The marshaler converts the returned BSTR into a managed
        /// string and frees the native copy, and a null managed string becomes a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// PropagationDelay is the only double-valued State pair in this group. It crosses as an
        /// 8-byte IEEE value.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// PadOwner is an interface pointer. Passing null to the setter sends a null COM pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// TV7_LayerWrapper crosses by value with no MarshalAs. Its native layout is whatever the
        /// struct's own definition declares.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The DRC error color and the highlight color come back as raw 32-bit unsigned values.
        /// This interface does not define how the value is packed.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// Paste mask settings come as three enable flags, two percent flags and two percent
        /// doubles. Each setting has its own slot, so changing one does not imply the others.
        /// </summary>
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
        /// The OperState accessors form their own group, distinct from the State and Property
        /// groups. IsModifying is one byte, and SelectionMemoryFlags is a byte-wide value set as a
        /// whole.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// Back and forward connected primitives are interface pointers. Setting them hands an
        /// object reference across, and the runtime's wrappers keep the count balanced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// ConnectiveNode and FFPGAPin are opaque IntPtr values. As with the native wrapper,
        /// nothing here owns or frees them.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        /// <summary>
        /// Preview color and opacity can also be set together with position and scale in one
        /// SetState_Preview call, which takes a uint color and a float opacity of the same types.
        /// </summary>
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// vPolygon, vComponent, vCoordinate, vDimension, vLibComponent and vNet are group pointers
        /// of the same interface type, each with its own getter and setter. GetLogicalNet,
        /// GetLogicalComponent and GetLogicalPolygon return that type too.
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

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        /// <summary>
        /// SubPolyIndex and UnionIndex are signed ints, so the signatures allow negative values.
        /// Whether those carry meaning is decided by the implementation.
        /// </summary>
        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Deletion, touch and creation timestamps are 32-bit unsigned values with independent
        /// getters and setters. Nothing in the interface ties them to each other.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations container is exchanged as a container interface, while ViolationCount
        /// returns a plain int. Both are available, so callers can count without enumerating.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared union is reached through a getter and setter, an owner primitive, UnionIndex,
        /// NewSharedUnion and NeedsToProcessSharedUnion. All of these are separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// VNext, VPrev and VTail are primitive interface pointers with separate getters and
        /// setters. Walking them calls across the interop boundary at every step.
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
        /// Keepout restrictions cross as a TKeepoutRestrictionsSet value. InKeepoutRestriction
        /// takes a set of the same type for comparison.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Expression results are addressed by a caller-chosen int index. Set and Get use the same
        /// index, and Clear takes none and returns a one-byte result.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Two booleans come back: the method's return value and argExpressionResult. [Out] means
        /// nothing is marshaled in for the out value, so its incoming contents are ignored.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init and the second InitAfterCreation overload both take an IPCBDM_Primitive. They are
        /// still distinct slots, and calling one does not invoke the other through the interface.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify bracket is split into Begin, End, Cancel and EndCancel. Each has a Check
        /// variant with the same arguments. EndModify and CheckEndModify take event data as an
        /// opaque IntPtr that is passed through unmarshaled.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void EndModify([In] IntPtr argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// EndCancelModify chooses between finishing and cancelling with argDoFinishModify, with
        /// argDoPopState alongside. CheckEndOrCancelModify mirrors it with argIsFinishModify.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// The location is reachable both as one TCoordPointWrapper struct and as separate int x
        /// and y accessors. The lower-case Getstate and Setstate names are the actual member names
        /// and must be called exactly so.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x([In] int argx);

        void Setstate_y([In] int argy);

        /// <summary>
        /// Hit and drag tests take integer board coordinates and return one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// The jumping, selection, children, painting and solder-mask rectangles share the four
        /// ref-int pattern of GetState_BoundingRectangle. All four variables must be assigned
        /// before each call.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Only the on-layer rectangle returns a result. The returned byte tells the caller whether
        /// the four ref values should be used for that layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Import from user comes as one call and also as PreProcess, Execute and PostProcess
        /// slots. Execute returns the TChangeScope, and the graphical interface travels as a bare
        /// IUnknown pointer.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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

        /// <summary>
        /// Registration comes in register and cancel pairs, one primary and one spatial. Only the
        /// spatial pair takes a board, passed as a primitive interface.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Passing the coordinates interface by ref lets the callee return a different object in
        /// place of the one passed in. Callers must keep using the variable's value after the call.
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
        /// Closest-point queries return their coordinates or index through ref ints and report
        /// success separately through the one-byte result.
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
        /// SetState_FromParameters and PrepareForParametricPlacement both read a caller-supplied
        /// parameter list and return a one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Movement takes int offsets or targets, while rotation takes a double angle.
        /// RotateAroundXY combines an int pivot with a double angle.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SwapToOtherSide and Mirror have identical signatures, an int axis and a
        /// TMirrorOperation. Swapping their slots would go unnoticed by the compiler but call the
        /// wrong method.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Descriptive texts all come back as BSTRs that the marshaler converts and frees. None
        /// takes arguments except the rule descriptors further down.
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
        /// Parameter import and export exist in an unversioned form and in Version3, 4, 6 and 7
        /// forms, all on one IParameterList. Export_ToParameters_Version3 alone returns a result
        /// byte; the others are void.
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
        /// RequiredParamterSpace is the exact member name and returns an int.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation returns a primitive interface, and RevertPadTransformation takes
        /// nothing. Any state linking the two lives in the implementation.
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
        /// MaskExpansion and HasMaskExpansion take a layer by value. The paste and solder variants
        /// take none.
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
        /// The touching container is passed [In], so only the pointer goes in, but the callee can
        /// still add items to the shared container object through it. The two flags are one byte
        /// each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// SetState_Board sets the owning board from a primitive interface. SetInstance_OwnerBoard
        /// takes the same interface type through a separate slot.
        /// </summary>
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters return plain ints, except Topology, PowerPlaneConnectStyle and
        /// PasteMaskEnabled, which return enums and a byte. Each is its own slot.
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
        /// The two mask conversions run in opposite directions on the same layer: percentage to int
        /// expansion and int expansion to double percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// Selection can be set through SetProperty_Selected or SetSelectedBitField. They are
        /// different slots with the same one-byte argument.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// These flag getters and setters each take or return one byte. Each Is or plain getter
        /// pairs with the Set method of the same stem.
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

        /// <summary>
        /// IsSaveable checks against a file format version passed as the TAdvPCBFileFormatVersion
        /// enum's integer value.
        /// </summary>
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

        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle are three separate slots. The interface
        /// does not enforce any order among them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// SetState_Preview packs an enable byte, a uint color, a float opacity, int z and height,
        /// and three float scales. Native callers must pass them in exactly this order.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// GatherConnectedNets fills a container the caller supplies and returns nothing, so
        /// results appear only in that container.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// Layer replacement comes as by-kind, by-kind-map and by-layer variants. The by-layer
        /// variant takes the board first and the map second, the reverse of the other two, and
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// DMGeometricPrimitive and GetProperty_DMPrimitive return different data-model interfaces.
        /// </summary>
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

        /// <summary>
        /// HandleBeforeClear and HandleClear are separate slots with no arguments.
        /// </summary>
        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Scope expressions cross as BSTRs. Scope1Includes and Scope2Includes, together with the
        /// Reset and Update evaluator slots, act on the scope with the matching number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

        /// <summary>
        /// TmpPriority has its own getter and setter, while Priority() is a separate read-only
        /// slot. Both are ushort.
        /// </summary>
        ushort GetProperty_TmpPriority();

        void SetProperty_TmpPriority([In] ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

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

        int GetProperty_PassedCount();

        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);

        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_PassedCount([In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Initialize takes another rule through the base IRuleImplementation interface.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

        RT_PCB.TUnit GetDisplayUnit();

        ushort Priority();

        /// <summary>
        /// BeginChange takes the TRuleSet by plain ref, so it can be written back to the caller.
        /// EndChange marks it [In], so the marshaler copies it only toward the callee.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// CheckBinaryScope takes two primitives and CheckUnaryScope one, matching the two scopes
        /// and the single-scope case.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

        /// <summary>
        /// GetGridEntryValue takes RT_PCB.IPCB_Primitive arguments, unlike the Datalib0_intf
        /// primitive interface used elsewhere. Callers need pointers of that other type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// ActualCheck returns a container interface for a pair of primitives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(RT_PCB.TNetScope argValue);

        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        void UpdateScope1Evaluator(int argPostIndex);

        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take the two
        /// primitives being reported.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// Plane connect parameters are kept per TPlaneConnectPrimitiveType. This pair reads or
        /// writes the whole parameter set for one type, while the single-field setters below change
        /// one field for one type.
        /// </summary>
        PowerPlaneConnectStyleParams.TPlaneConnectParams GetState_PlaneConnectParams(RT_PCB.TPlaneConnectPrimitiveType argPrimitiveType);

        void SetState_PlaneConnectParams(RT_PCB.TPlaneConnectPrimitiveType argPrimitiveType, [In] PowerPlaneConnectStyleParams.TPlaneConnectParams argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SamePadAndViaParams();

        /// <summary>
        /// Each single-field setter takes the primitive type first. A call for one type does not by
        /// its signature touch another type's values.
        /// </summary>
        void SetPlaneConnectStyle(RT_PCB.TPlaneConnectPrimitiveType argPrimitiveType, RT_PCB.TPlaneConnectStyle argValue);

        void SetReliefExpansion(RT_PCB.TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        void SetReliefConductorWidth(RT_PCB.TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        void SetReliefEntries(RT_PCB.TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        void SetReliefAirGap(RT_PCB.TPlaneConnectPrimitiveType argPrimitiveType, int argValue);

        /// <summary>
        /// The largest-value getters take no primitive type, so their results span the stored
        /// parameters as a whole rather than one type.
        /// </summary>
        int GetLargestReliefAirGap();

        int GetLargestReliefExpansion();
    }
}
