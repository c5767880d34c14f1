/*
 * Declares a COM-visible, IUnknown-based interface: a fixed table of methods that COM clients and
 * managed code call across the interop boundary. It holds no logic, so every behaviour sits in
 * whatever object implements it. The position of each declaration fixes its vtable slot, and the
 * Guid names the interface when an object is queried for it. The MarshalAs attributes fix how each
 * argument crosses the boundary, chiefly one-byte booleans, BSTR strings and interface pointers.
 * Most members come as getter and setter pairs over one value, and the last three pairs cover a
 * minimum setback, a maximum setback and a corner style.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_RoutingCornerStyle_intf {
    /// <summary>
    /// These attributes fix how COM sees the type: visible, derived from IUnknown rather than
    /// IDispatch, and identified by the Guid. For an IUnknown interface, each method's slot follows
    /// its declaration order. Inserting, removing or reordering any member shifts every later slot
    /// and breaks callers built against the old layout. Changing the Guid makes a query for the old
    /// identifier fail.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9d8793f6-2800-5360-9020-b6441e256bd2")]
    public interface IRoutingCornerStyleRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        /// <summary>
        /// The pointer comes back as a bare IntPtr. The interop layer adds no reference counting or
        /// lifetime tracking to it, so the caller has to know what it points to and how long it
        /// stays valid. SetNativeWrapper on the next line takes the same kind of value and gets no
        /// more checking.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// The return crosses as an interface pointer and is wrapped for managed use. The trailing
        /// question mark is only a nullable annotation, so nothing at the boundary stops a null in
        /// either direction, here or on the setter below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object? GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object? argValue);
        /// <summary>
        /// Without UnmanagedType.I1, a bool would cross as a four-byte Win32 BOOL. I1 makes it a
        /// single byte, so the other side must read and write exactly one byte. The same holds for
        /// every I1-marked parameter and return in this interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The return is annotated nullable, so callers should expect null here rather than an
        /// empty object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation? GetProperty_LastState();
        /// <summary>
        /// Like the wrapper pointers above, this getter and its setter move a raw pointer-sized
        /// integer with no marshalling or ownership transfer.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Declared non-nullable, unlike Replicate_IPrimitiveImplementation further down, which
        /// takes the same copy-mode argument but is annotated to allow a null result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target is passed in, marked In, so only the reference crosses inward. Anything done
        /// to the target happens through calls on that interface pointer, not by copying data back
        /// to the caller.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// None of these four returns a value. As with every method here without PreserveSig, a
        /// failure HRESULT from the implementation surfaces in managed code as an exception, not as
        /// a return code.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four corners come back through ref parameters. C# requires the caller's variables to
        /// be assigned before the call, and the marshaller copies them both in and out.
        /// Get_BoundingRectangle on the next line returns the same kind of data as one wrapper
        /// struct.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two overloads share a name, but each takes its own vtable slot in declaration order.
        /// A native caller tells them apart by position, and managed callers by argument count.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argValue);
        /// <summary>
        /// Guid crosses by value as a 16-byte structure in both the getter and the setter.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three setters take a 16-bit, an 8-bit and a 16-bit mask. The matching getters appear
        /// further down under less uniform names (GetBitField1, GetState_BitField2,
        /// GetState_BitField3) and return the same widths.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// From here, most flags come as one-byte boolean getter and setter pairs.
        /// GetProperty_WasInBoard has no setter in this interface, and the two DanglingEnd getters
        /// are declared before their setters instead of alternating with them.
        /// </summary>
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
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap? argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed 32-bit int. vIndex and vTag are ushort, so they hold 0 to
        /// 65535, and a caller narrowing a larger int must handle the overflow before the call.
        /// </summary>
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is unsigned 32-bit, covering 0 to 4,294,967,295. A managed caller storing
        /// it in an int would see values above 2,147,483,647 as negative.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct variants pair expansion mode with a manual expansion in integer units for
        /// paste and solder mask. The non-Direct group below mirrors them, adding a plain expansion
        /// value for each mask.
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
        /// These setters lack the In attribute that the Direct setters carry. For by-value
        /// arguments, In is the default direction anyway, so the two groups marshal the same way.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Seven getters follow, then seven setters, one pair per variant: plain, Direct, vNet,
        /// vPolygon, vComponent, vCoordinate and vDimension. Each crosses as a single byte.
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
        /// The identifier crosses as a BSTR. The runtime allocates one for an argument and frees a
        /// returned one after copying it into a managed string, so neither side keeps the native
        /// buffer. A null BSTR arrives as a null string, despite the non-nullable annotation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay is a double passed by value. The signature fixes no unit or range.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// PadOwner is annotated non-nullable in both directions, unlike most primitive references
        /// here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object identifier and the layer wrapper below cross by value, so callers receive
        /// copies, not references into the implementer's state.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// GetIsModified, GetDRCErrorColor and GetDRCState are read-only here, with no setters
        /// declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// Paste mask state splits into an enabled flag, a use-percent flag and a percentage, each
        /// with a manual counterpart. The percentages are doubles whose range the signature leaves
        /// open.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        /// <summary>
        /// OperState accessors come in pairs of the same type. Pointer-valued ones (ConnectiveNode,
        /// FFPGAPin) use IntPtr, and object-valued ones use interface pointers annotated nullable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argValue);
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        /// <summary>
        /// PreviewColor is a 32-bit unsigned value and PreviewOpacity a 32-bit float.
        /// SetState_Preview further down takes the same two types among its arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Five group references follow, for polygon, component, coordinate, dimension and library
        /// component, each with a nullable getter and setter. GetOperState_vNet, declared further
        /// down, completes the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation? argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        /// <summary>
        /// SubPolyIndex is a signed int, so a negative value passes through unchanged.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The three timestamps here and at CreationTimestamp are uint, wrapping at 4,294,967,295.
        /// Any comparison between them should allow for that.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// Violations is a container reference. ViolationCount further down returns an int count
        /// through a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation? GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argValue);
        /// <summary>
        /// Three link getters come first, then the 3D data getter, then the three link setters. The
        /// 3D data has no setter in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation? GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation? argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// Keepout restrictions cross by value as the set type. Get_KeepoutEnabled is read-only.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Expression results are addressed by an int index that the signature does not bound.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two separate one-byte booleans come back: the return value and the out argument. Because
        /// it is out, the caller need not initialise argExpressionResult before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// Clear returns a one-byte boolean, unlike Set, which returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape export and import take the same parameter list interface as the
        /// other Import and Export methods. The list is passed In, so only its reference crosses.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// Each method in this group takes one or two one-byte flags. EndModify and CheckEndModify
        /// instead take an untyped IntPtr, which the marshaller passes through without checking or
        /// dereferencing, IntPtr.Zero included.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// EndCancelModify and CheckEndOrCancelModify each take two flags of the same type in a
        /// fixed order. Swapping them compiles and marshals without complaint, so callers must
        /// match the declared order.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The viewable object ID and the location cross by value. Location is also readable and
        /// writable one axis at a time through the x and y accessors below.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// These four accessors are spelled with a lowercase s (Getstate_x, Setstate_x). Managed
        /// callers must use that exact spelling, although COM binds by slot position, not by name.
        /// </summary>
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// Five more bounding-rectangle variants each return four corners through ref ints, like
        /// GetState_BoundingRectangle. The OnLayer variant also takes a layer and returns a boolean
        /// alongside the corners.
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
        /// Both Import_FromUser and Import_FromUser_Execute take an object marshalled as an
        /// interface and return a change scope. The PreProcess and PostProcess steps take and
        /// return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        /// <summary>
        /// These predicates and actions take no arguments. The boolean ones return a single byte,
        /// and the others report failure only through the HRESULT.
        /// </summary>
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
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// Because the collection is passed by ref as an interface, the callee can read and also
        /// replace the caller's reference. A caller may pass null and get an object back, or pass
        /// one and receive a different one or null, so the variable must be reread after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation? argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation? argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation? argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation? argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation? argCoordinates);
        /// <summary>
        /// The query point goes in by value and the result comes back through ref ints. The
        /// caller's variables must be assigned first, and they keep whatever the callee writes,
        /// even when the boolean return is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// ClosestAnchor_Index returns an index, which AnchorIndexToCoord accepts to yield
        /// coordinates. Both indices are plain ints whose valid range the signature does not state.
        /// </summary>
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
        /// SetState_FromParameters and PrepareForParametricPlacement read from a parameter list
        /// passed In and return a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The move and rotate methods take int coordinates and double angles. The signatures state
        /// no units, direction or rotation centre beyond the explicit x and y of RotateAroundXY.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share the same signature, an int axis plus a mirror
        /// operation, so only the method chosen separates them at the call site.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// Each descriptor string crosses as a BSTR, freed by the runtime once copied into a
        /// managed string.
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
        /// Imports and exports come in matched pairs: unversioned, then versions 4, 6 and 7.
        /// RequiredParamterSpace, spelled as declared, returns an int. Version 3 breaks the
        /// pattern, since its export returns a one-byte boolean while every other export returns
        /// nothing.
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
        /// The parameter is spelled argAplyExtendData, as declared. The result is a nullable
        /// primitive reference, and RevertPadTransformation takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// These two read through an owner, returning an object ID and a one-byte lock flag.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for a layer, and HasMaskExpansion returns a boolean for the
        /// same argument type.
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
        /// The container is passed In and may be null. The reference cannot be replaced, but the
        /// callee can still call methods on the object it points to. The two trailing flags are
        /// positional one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation? argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation? argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argBoard);
        /// <summary>
        /// The Calculated getters are read-only. Most return ints, and three return a topology, a
        /// boolean and a plane connect style.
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
        /// One conversion takes a double percentage and returns an int expansion, and the other
        /// takes an int expansion and returns a double. Each takes the layer as its first argument.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField have the same signature, each taking one
        /// byte-sized boolean.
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
        /// DRCError is read through this getter and written through SetRealTimeDRCError, whose name
        /// differs from the getter's.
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
        /// Tenting, paste and test point flags each appear as a general form and/or Top and Bottom
        /// forms. Each is a separate getter and setter pair, and the signatures show no link
        /// between them.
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
        /// IsGroup, IsSmartUnion and IsElectricalPrim are getters with no setter in this interface,
        /// while IsKeepout has one.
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
        /// <summary>
        /// Saveability is asked per file format version passed by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        /// <summary>
        /// The four Logical getters return nullable references. The first three return groups, and
        /// GetLogicalDifferentialPair returns a primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation? GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation? GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin comes back as two ints through separate calls, so a caller needing both
        /// makes two calls.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded returns a flag, and CreateHandle and DestroyHandle take no arguments, so
        /// any pairing between them is left to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// Eight positional arguments of mixed widths: a one-byte boolean, a uint colour, a float
        /// opacity, two ints and three floats. Swapping argSX, argSY and argSZ compiles and
        /// marshals silently, because only position binds them.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation? argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo takes a nullable primitive reference passed In and returns one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The two TryReplaceLayerByKind methods take the map first and the board second and return
        /// a boolean. TryReplaceLayerByLayer reverses that order, taking the board first, and
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap? argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap? argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// The geometric data-model primitive comes back annotated nullable, unlike
        /// GetProperty_DMPrimitive earlier, which is annotated non-nullable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive? DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        /// <summary>
        /// HelpObjectIDStrings returns a single BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        /// <summary>
        /// NewSharedUnion takes no arguments, and NeedsToProcessSharedUnion returns a one-byte
        /// flag.
        /// </summary>
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// The procedure argument is a nullable interface passed In.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive? argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The two scope expressions are BSTR strings with a getter and a setter each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The rule system object is annotated non-nullable in both the getter and the setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority is a ushort, 0 to 65535, the same width that Priority() returns further
        /// down.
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
        /// <summary>
        /// These rule properties use a layer kind enum, BSTR strings, one-byte booleans and an int
        /// count, each with a matching setter below.
        /// </summary>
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
        /// <summary>
        /// Rule data crosses as one BSTR in each direction.
        /// </summary>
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
        /// Initialize accepts a nullable source rule passed In.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation? argSourceRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
        RT_PCB.TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange takes the rule set by plain ref, so the callee's writes are copied back.
        /// EndChange marks its ref In, which limits marshalling to the inward direction.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// The two Includes methods take one primitive. SubscopeMatches and CheckBinaryScope take
        /// two, and CheckUnaryScope takes one. All return a single byte and accept nullable
        /// references.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP);
        /// <summary>
        /// GetState_CollisionExpansion returns a plain int.
        /// </summary>
        int GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        /// <summary>
        /// The descriptor string variants take zero, one or two nullable arguments. The violation
        /// descriptor takes a violation interface, not a primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation? argV);
        /// <summary>
        /// GetGridEntryValue takes an int index plus two RT_PCB.IPCB_Primitive references, a
        /// different interface type from the one GetGridEntry1Value to GetGridEntry4Value take.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive? argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive? argP2);
        /// <summary>
        /// This separate slot adds a one-byte flag to the import call, and the graphical interface
        /// argument may be null.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object? argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP);
        /// <summary>
        /// The check result is a nullable container, so callers must handle null as well as an
        /// empty container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation? ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        /// <summary>
        /// ResetCache and GetSearchKeywords take no arguments.
        /// </summary>
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();
        /// <summary>
        /// NetScope and RuleKind are enum-valued pairs passed by value.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);
        RT_PCB.TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
        /// <summary>
        /// Highlight parameters are written into a list passed In, with two nullable primitives as
        /// context.
        /// </summary>
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argPrimitive);
        /// <summary>
        /// Each scope has a reset taking nothing and an update taking an int index.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(int argPostIndex);
        void UpdateScope2Evaluator(int argPostIndex);
        /// <summary>
        /// Entries 0, 5, 6 and 7 take no arguments. Entries 1 to 4 each take two nullable primitive
        /// references. Every entry returns a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation? argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();
        /// <summary>
        /// Minimum and maximum setback are separate int accessors, and the signatures enforce no
        /// ordering between them. The corner style is an enum passed by value.
        /// </summary>
        int GetState_MaxSetBack();
        int GetState_MinSetBack();
        RT_PCB.TCornerStyle GetState_Style();
        void SetState_MaxSetBack([In] int argValue);
        void SetState_MinSetBack([In] int argValue);
        void SetState_Style([In] RT_PCB.TCornerStyle argValue);
    }
}
