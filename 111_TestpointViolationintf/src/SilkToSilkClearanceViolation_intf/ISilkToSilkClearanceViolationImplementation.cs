/*
 * Defines the COM contract through which native and managed code drive a silk-to-silk clearance
 * violation object, as one flat interface. Several base interfaces are listed, but .NET builds an
 * IUnknown-based interface's vtable only from the members declared on that interface itself. The
 * list below is therefore what native callers reach, slot by slot in declaration order. Accessors
 * for state, operation state and properties sit beside lifecycle, geometry, parameter import and
 * export, and violation calls. No member carries PreserveSig, so each is called as an
 * HRESULT-returning native method: its C# result comes back through a trailing out parameter, and
 * a failing HRESULT is thrown as an exception.
 */
using RT_PCB;
using RT_ParameterList;
using System;
using System.Runtime.InteropServices;
using T_Group = Datalib0_intf.IGroupImplementation;
using T_Prim = Datalib0_intf.IPrimitiveImplementation;

namespace SilkToSilkClearanceViolation_intf {
    /// <summary>
    /// ComVisible exposes the interface to COM, and Guid fixes the interface ID that QueryInterface
    /// requests are matched against. InterfaceIsIUnknown makes the interface early-bound only, with
    /// no IDispatch late binding. Native callers built against this layout depend on both the ID
    /// and the method order. Inserting, removing or reordering members changes which native entry
    /// each later call lands on.
    /// </summary>
    [ComVisible(true), Guid("d1102e40-602c-536a-8759-a1b8f0588f3b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISilkToSilkClearanceViolationImplementation :ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, T_Prim, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The native wrapper travels as a raw IntPtr. The interop marshaler neither converts it
        /// nor adds or releases references, so its lifetime is governed entirely by the code that
        /// creates and frees it. SetNativeWrapper takes the same kind of raw pointer.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// A value marked UnmanagedType.Interface crosses as a COM interface pointer. On the
        /// managed side the runtime returns a wrapper around it, or the original managed object
        /// when the pointer came from one, and a null pointer becomes null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte. Without it, a bool parameter of a COM
        /// interface method defaults to the two-byte VARIANT_BOOL, which would no longer match the
        /// native signature. The attribute is repeated on the bool values below for the same
        /// reason.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// vQuadTreeNode moves as an untyped IntPtr, so nothing on the managed side can check what
        /// it addresses. The setter's argument reaches native code exactly as passed, IntPtr.Zero
        /// included.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// CopyTo returns nothing and receives its target as the first argument, whereas Replicate
        /// just above hands back an object. Both take the same TCopyMode value.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
        /// <summary>
        /// These four state calls return nothing, so a caller can only tell that one failed from
        /// the exception raised for a failing HRESULT.
        /// </summary>
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each ref int is marshaled as a pointer to a 32-bit integer that native code can read and
        /// overwrite in place. After the call, the caller's four variables hold whatever was
        /// written for the Low and High values. Get_BoundingRectangle on the next line returns a
        /// TCoordRectWrapper instead of filling variables.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads keep separate vtable slots in declaration order. COM
        /// dispatch goes by slot, not by name, so swapping these two lines would route each call to
        /// the other native entry.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        /// <summary>
        /// System.Guid crosses by value as its 16-byte structure, so no allocation or ownership
        /// transfer is involved for either the getter or the setter.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The setter widths line up with the getters further down. SetBitField1 and GetBitField1
        /// use ushort, SetBitField2 and GetState_BitField2 use byte, and SetBitField3 and
        /// GetState_BitField3 use ushort. Changing one side's width would desynchronise the native
        /// argument layout.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// The selection memory index is a plain 32-bit int, and this signature places no range on
        /// it.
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
        /// The layer kind map crosses as an interface pointer. The getter and setter therefore
        /// exchange a reference to an object, not a copy of its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is an int, while vIndex and vTag below are ushort, so a caller holding an
        /// int must cast before calling those setters. In an unchecked context, 70000 cast to
        /// ushort becomes 4464 (70000 minus 65536), and the high bits are dropped without warning.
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
        /// These Direct paste and solder mask members and the unsuffixed ones further down use
        /// identical types: int for expansions and TMaskExpansionMode for modes. They still occupy
        /// distinct slots, so calling the wrong family compiles without complaint.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        /// <summary>
        /// The returned type matches the argument of Init and of the second InitAfterCreation
        /// overload.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// The seven Enabled getters and the seven setters after them follow the same order: plain,
        /// Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension. Keep the two lists in step
        /// when editing, because native callers match each slot by position.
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
        /// A returned BSTR is copied into a managed string, and the marshaler then frees the native
        /// BSTR. For the setter, a temporary BSTR is allocated for the call and released
        /// afterwards, and a null string passes as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The double crosses unchanged, with no conversion in either direction.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SetInstance_Layer has no [In] while many neighbouring setters do. For a by-value
        /// argument the marshaling is in-only either way.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        uint GetDRCErrorColor();
        TDRCState GetDRCState();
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is one byte wide, eight bits in all, while
        /// GetProperty_InSelectionMemory takes a full int index. Nothing in these signatures ties
        /// the two together.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        /// <summary>
        /// ConnectiveNode is another raw IntPtr. Like FFPGAPin below, it gets no reference counting
        /// or type checking from the marshaler.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        /// <summary>
        /// PreviewColor (uint) and PreviewOpacity (float) have the same types as argColor and
        /// argOpacity of SetState_Preview further down. That method takes them together with argZ,
        /// argHeight, argSX, argSY and argSZ.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// T_Group is the alias for Datalib0_intf.IGroupImplementation declared at the top of the
        /// file. vPolygon, vComponent, vCoordinate, vDimension and vLibComponent here, and vNet
        /// further down, all use it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] T_Group argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] T_Group argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] T_Group argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] T_Group argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] T_Group argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The timestamps are unsigned 32-bit values. When two are compared by subtraction in an
        /// unchecked C# context the result wraps, so 5u - 10u yields 4294967291 rather than a
        /// negative number.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The violations container crosses as an interface reference, so the getter hands out the
        /// container object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters are followed by GetProperty_3DData before their
        /// setters. That interleaving is part of the slot layout and must stay as it is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] T_Prim argValue);
        /// <summary>
        /// vNet sits apart from the other group accessors, after the VNext setters. Moving it next
        /// to them would shift every later slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] T_Group argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// InKeepoutRestriction further down takes the same TKeepoutRestrictionsSet type that this
        /// property carries.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Get returns two separate one-byte booleans: the method result and the
        /// out argument. An out argument is not marshaled in on entry, so the caller's prior value
        /// never reaches native code.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Both custom pad shape calls exchange data through an IParameterList passed as an
        /// interface reference. The export fills the list the caller supplies rather than returning
        /// a new one.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, CancelModify, EndCancelModify and the Check variants take one-byte flags
        /// named for pushing or popping state. EndModify and CheckEndModify instead take a raw
        /// IntPtr of event data that passes through unmarshaled.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// This has the same parameter list as Replicate above but a different return type. C#
        /// cannot overload on return type alone, so a distinct name is needed for both to sit on
        /// one interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location can be read whole, as a TCoordPointWrapper, or as separate ints.
        /// Getstate_x, Getstate_y and their setters use a lowercase s, and because C# names are
        /// case-sensitive, writing GetState_x will not compile.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The hit point travels as two 32-bit ints, and the answer is a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// These bounding rectangle variants share the ref-int pattern above.
        /// GetState_BoundingRectangle_OnLayer also returns a bool alongside its four written
        /// values.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute receive the graphical interface as a plain
        /// object marshaled as an interface pointer, and both return TChangeScope. PreProcess and
        /// PostProcess take and return nothing.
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
        /// <summary>
        /// The primary warehouse calls take no argument. The spatial ones take the board as a
        /// T_Prim, the alias for Datalib0_intf.IPrimitiveImplementation.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] T_Prim argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] T_Prim argBoard);
        /// <summary>
        /// The coordinates collection is passed by ref as an interface, so native code receives a
        /// pointer to the caller's interface pointer and may store a different object there. The
        /// caller's variable reflects that after the call, and a bool comes back as well.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// ClosestHotSpot, ClosestAnchor_Coord, ClosestAnchor_Index and AnchorIndexToCoord each
        /// return a bool together with results written through ref ints.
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
        /// HighLight, Highlight_IAbstractViolationImplementation and DoHighlight further down are
        /// three distinct members with separate slots, despite their similar names.
        /// </summary>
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
        /// Positions and offsets here are 32-bit ints and angles are doubles.
        /// SetState_SwapToOtherSide and SetState_Mirror take the identical int and TMirrorOperation
        /// pair.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// Each descriptor string is a BSTR result that the marshaler copies into a managed string
        /// before freeing the native one.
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
        bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The Import and Export pairs for Version4, Version6 and Version7 return nothing. After
        /// RequiredParamterSpace (spelled as shown), the Version3 export returns a bool, unlike its
        /// siblings.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive and takes a one-byte flag named
        /// argAplyExtendData as written. RevertPadTransformation next takes no argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// Mask expansion is queried per layer: MaskExpansion returns an int, and HasMaskExpansion
        /// returns a bool for the same layer argument.
        /// </summary>
        int MaskExpansion(TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container receives touching primitives via an interface reference. The two trailing
        /// flags are independent one-byte values, and a bool result comes back as well.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] T_Prim argBoard);
        /// <summary>
        /// These calculated getters return ints except three: Topology yields TNetTopology,
        /// PasteMaskEnabled yields a bool, and PowerPlaneConnectStyle yields TPlaneConnectStyle.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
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
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// The two conversions are opposite in shape. One maps a double percentage to an int
        /// expansion and the other maps an int expansion to a double percentage, each for a given
        /// layer. Because the int step cannot hold fractions, a round trip through both may not
        /// return the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField each take one bool but are separate slots.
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
        /// <summary>
        /// DRCError reads the flag, while its setter is named SetRealTimeDRCError rather than
        /// SetDRCError.
        /// </summary>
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
        /// <summary>
        /// Tenting has three independent getter and setter pairs: plain, Top and Bottom.
        /// SwapTenting further down is a separate call that takes no arguments.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Fabrication and assembly test point flags each have Top and Bottom pairs.
        /// SwapFabricationTestPoint and SwapAssemblyTestPoint further down take no arguments.
        /// </summary>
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
        /// IsGroup and IsSmartUnion have no matching setter on this interface, unlike IsKeepout.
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
        /// The In flags form getter and setter pairs in a fixed order, ending with
        /// InPolygonUnshelving. Each pair keeps its two slots adjacent.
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
        /// The file format version is passed by value, and the answer comes back as a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as T_Group, but the differential pair
        /// comes back as T_Prim.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Group GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetLogicalDifferentialPair();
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
        /// The argument order is enable flag, color, opacity, argZ, argHeight, then argSX, argSY
        /// and argSZ. The three trailing floats are positional, so swapping them compiles silently.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The two map-based replacements return a bool and take the map before the board.
        /// TryReplaceLayerByLayer returns nothing and takes the board first, then an ILayersMap, so
        /// the argument order differs between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] T_Prim argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPad);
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
        /// The processor is passed as a Datalib0_intf.IProcPrimitive interface reference.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate parameterless calls, declared in that
        /// order.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is stored and returned as a T_Prim, while GetRuleKind returns the TRuleKind
        /// value that IsForRuleKind below also takes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetRule();
        void SetRule([In, MarshalAs(UnmanagedType.Interface)] T_Prim argRule);
        TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed as a pointer because of ref. [In] tells the marshaler not to copy
        /// it back out after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(TRuleKind argRuleKind);
        /// <summary>
        /// The link calls each take one primitive. GetOriginalPrimitive also returns one, which can
        /// be null when the native side returns a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] T_Prim argRelatedPRimitive);
        void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The violation initializer takes the rule and two primitives. GetPrimitive1,
        /// GetPrimitive2 and GetState_Primitive1 and GetState_Primitive2 further down are four
        /// separate slots for reading them.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] T_Prim argRule, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argP1, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argP2);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetPrimitive2();
        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrim);
        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrim);
        /// <summary>
        /// GetInvolvedPrims sits between the custom rectangle's getter and setter, which is part of
        /// the fixed slot order.
        /// </summary>
        TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([In] TCoordRectWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        uint GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description setter is declared before its getter. Both carry the string as a BSTR.
        /// </summary>
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        /// <summary>
        /// Init_IViolationImplementation takes no arguments, unlike Init, which needs a data-model
        /// primitive.
        /// </summary>
        void Init_IViolationImplementation();
        /// <summary>
        /// The parameterised update takes the two primitives explicitly. The parameterless form
        /// relies on whatever the object already holds.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitives();
        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        T_Prim GetState_Primitive2();
        /// <summary>
        /// IsTheSameViolation takes GenericViolation_intf.IViolationImplementation, one of this
        /// interface's listed bases. Any object implementing this interface can therefore be passed
        /// to it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect are separate from the GetState_BoundingRectangle
        /// family above and use TCoordRectWrapper in both directions.
        /// </summary>
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] TCoordRectWrapper argValue);
        int GetProperty_CircleRadius();
        TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([In] int argValue);
        void SetProperty_Location([In] TCoordPointWrapper argValue);
        /// <summary>
        /// The two clearance initializers differ only by argGap, an int inserted after argPrim2,
        /// and they occupy separate slots. A call such as (rule, p1, p2, 100, pt1, pt2, layer,
        /// false) binds to the second overload with argGap set to 100.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] T_Prim argRule, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrim1, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrim2, TCoordPointWrapper argViolPt1, TCoordPointWrapper argViolPt2, TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] T_Prim argRule, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrim1, [In, MarshalAs(UnmanagedType.Interface)] T_Prim argPrim2, int argGap, TCoordPointWrapper argViolPt1, TCoordPointWrapper argViolPt2, TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
        /// <summary>
        /// The arrow lines come back as TCoordLine values, while the V lines come back as
        /// IPointArray interface references.
        /// </summary>
        TCoordLine GetProperty_1StArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();
        TCoordLine GetProperty_2NdArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSameNet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsShort();
        /// <summary>
        /// The item names are BSTR strings and the item types are TMatrixItemType. Each has a
        /// numbered pair for the first and second item.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName1();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName2();
        TMatrixItemType GetProperty_ItemType1();
        TMatrixItemType GetProperty_ItemType2();
        int GetProperty_RuleValue();
        double GetProperty_TextAngle();
        TCoordPointWrapper GetProperty_TextLocation();
        /// <summary>
        /// ValueIsIntit is spelled as shown, and its setter appears further down at the end of the
        /// setter block.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        /// <summary>
        /// The IsHoleClearanceViolation setter comes before its getter. Both clearance initializers
        /// above also take that flag as their last argument.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_IsSameNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_ItemName1([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_ItemName2([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_ItemType1([In] TMatrixItemType argValue);
        void SetProperty_ItemType2([In] TMatrixItemType argValue);
        void SetProperty_RuleValue([In] int argValue);
        void SetProperty_ViolationPt1([In] TCoordPointWrapper argValue);
        void SetProperty_ViolationPt2([In] TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
        TCoordPointWrapper GetProperty_ViolationPt1();
        TCoordPointWrapper GetProperty_ViolationPt2();
        void SetProperty_ValueIsIntit([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// GetProperty_Gap returns an int, while GetState_ActualClearance returns a double. In C#
        /// the int converts implicitly when the two are compared, so a gap of 10 compares as 10.0.
        /// </summary>
        int GetProperty_Gap();
        int GetProperty_TextHeight();
        double GetState_ActualClearance();
    }
}
