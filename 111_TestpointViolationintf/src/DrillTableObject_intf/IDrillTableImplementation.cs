/*
 * Declares the COM contract through which managed code reaches a drill table implementation held
 * behind a native object. The contract covers wrapper handles, state push and pop, modification
 * brackets, geometry and bounding queries, parameter import and export, mask expansion,
 * per-primitive flags, smart-union membership, and table settings such as columns, units and
 * precision. Every call goes through an IUnknown-based vtable, so the order of the declarations
 * fixes each method's slot, and the marshaling attributes fix each argument's native form.
 * Booleans cross as single bytes, strings as BSTRs, object references as interface pointers, and
 * native handles as raw IntPtr values.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace DrillTableObject_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it no IDispatch part, so
    /// callers bind early through vtable slots that follow the three IUnknown slots. The Guid is
    /// the interface identifier used by QueryInterface, so changing it makes existing native
    /// objects unreachable through this type. COM interop does not carry the listed base
    /// interfaces' members into this vtable; only the members declared in this body, in this order,
    /// occupy slots.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("054f39cc-5112-5d92-96dc-01a554bb8234")]
    public interface IDrillTableImplementation : SmartUnionCustomTableObject_intf.ISmartUnionCustomTableObjectImplementation, SmartUnionObject_intf.ISmartUnionObjectImplementation, RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The returned IntPtr is a bare native pointer. The marshaler neither adds nor releases a
        /// reference for it, and the garbage collector does not track it, so its lifetime rests
        /// wholly with the implementation.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// UnmanagedType.Interface on an object return behaves like IUnknown. A native pointer
        /// comes back wrapped in a runtime callable wrapper, and a pointer to a managed object's
        /// COM wrapper comes back as that managed object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 sends the flag as one byte, 1 for true and 0 for false. Without it, a
        /// bool in a COM interface method defaults to a two-byte VARIANT_BOOL in which true is -1.
        /// Removing the attribute would shift the frame the native side reads.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// A null native pointer comes back as null. Callers should test the result before using
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// Like the wrapper handles, the node pointer passes through untouched, and the marshaler
        /// attaches no ownership to it.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Replicate returns an object for the given copy mode, while CopyTo takes its target as an
        /// argument and returns nothing. TCopyMode crosses by value as an enumeration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState take no result back. Only PushState
        /// takes a copy mode, so the other three cannot vary by mode at this interface.
        /// </summary>
        void PushSelfOnly();

        void PushState(TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// Each ref int crosses as a pointer to a 32-bit integer, so the callee can read and
        /// overwrite the caller's variable. C# requires all four to be assigned before the call,
        /// for example by starting each at 0.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// The same rectangle concept is also offered as a single wrapper struct returned by value.
        /// This slot is separate from the four-integer form above, and each is declared once.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// This overload and the next one are separate vtable slots. COM has no overloading, so
        /// native code tells them apart only by their position in this declaration order.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses by value as a 16-byte blittable struct, so no conversion occurs in
        /// either direction.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([In] System.Guid argGuid);

        /// <summary>
        /// The three masks are 16, 8 and 16 bits wide, matching the getters further down. A larger
        /// C# int needs an explicit cast, which in an unchecked context truncates: 300 cast to byte
        /// becomes 44, and 70000 cast to ushort becomes 4464.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The memory index is a plain 32-bit int, and nothing in the signature bounds it. The same
        /// index must be passed to the getter and the setter to address one slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// DanglingEnd1 and DanglingEnd2 have separate getter and setter slots. Each end is a
        /// distinct one-byte flag at the interface.
        /// </summary>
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
        /// WasInBoard has a getter and no setter at this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer kind map crosses as an interface pointer, so the getter and setter exchange
        /// references to one map object rather than copies of its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit int, while vIndex and vTag below are unsigned 16-bit,
        /// limited to 0 through 65535. A caller that computes them in int must cast before calling
        /// the setters.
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

        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The Direct accessors for paste and solder mask expansion mode and manual expansion form
        /// their own slots. They are declared apart from the non-Direct accessors of the same
        /// quantities further down.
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
        /// These getters and setters carry no [In] on their arguments, unlike many neighbours. For
        /// by-value ints and enums, [In] is already the default, so the marshaled form is the same.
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
        /// Enabled has one unsuffixed pair, one Direct pair, and one pair for each of five
        /// v-prefixed groups. That makes seven getters and seven setters, each its own
        /// one-byte-flag slot.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The unique ID crosses as a BSTR. On return, the marshaler copies the native string into
        /// a managed string and frees the BSTR, and a null BSTR arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The delay is a 64-bit double both ways, so no precision is lost at the boundary.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// PadOwner is exchanged as an interface reference. Passing null to the setter sends a null
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        /// <summary>
        /// The redraw flag and the modified, DRC and mask flags that follow all use the one-byte
        /// boolean convention. The setter parameter carries no [In], which is already the default
        /// for a by-value argument.
        /// </summary>
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The DRC error colour comes back as an unsigned 32-bit value. Its packing is not fixed by
        /// this signature.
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
        /// The paste mask percentage is a double, while expansion values elsewhere are ints. A
        /// caller mixing the two needs an explicit conversion.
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
        /// Selection memory flags are packed into one byte here, while the indexed accessors above
        /// take an int index. A byte holds at most eight one-bit flags.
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
        /// The connective node and, further on, the FPGA pin cross as bare native pointers with no
        /// lifetime handling by the marshaler.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        /// <summary>
        /// Opacity is a single-precision float. A double such as 0.1 must be cast and becomes about
        /// 0.100000001, so comparing it back to the double 0.1 finds them unequal.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Each v-prefixed group, from polygon to library component, is exchanged as an
        /// IGroupImplementation reference, with a getter and a setter in separate slots.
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

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values. At 4294967295
        /// the next increment in unchecked C# wraps to 0.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations container crosses as an interface pointer, so the setter hands over a
        /// reference that the implementation may keep.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// VNext, VPrev and VTail are declared as three getters followed by 3DData, with the three
        /// setters after that. The slot order is therefore not pairwise.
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

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// The restrictions set crosses by value, so changes made to the caller's copy after the
        /// setter call do not reach the implementation.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// The return value and the out argument are two separate one-byte results. The out
        /// variable need not be assigned before the call, and C# treats it as assigned after it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// Clearing the results reports its outcome as a one-byte boolean rather than returning
        /// void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// BeginModify takes a push flag, CancelModify a pop flag, and EndCancelModify both a
        /// finish flag and a pop flag. The Check-prefixed slots below repeat these shapes.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// The event data is a raw pointer. The marshaler passes the value through unchanged and
        /// does not interpret or free what it points to.
        /// </summary>
        void EndModify([In] IntPtr argEventData);

        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        /// <summary>
        /// This replication slot returns a primitive interface, while Replicate near the top
        /// returns a contained-object interface. Both take the same copy mode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        RT_PCB.TCoordPointWrapper GetState_Location();

        /// <summary>
        /// Getstate_x and Getstate_y keep their lowercase state prefix. They, Setstate_x and
        /// Setstate_y are declared apart from the wrapper-struct Location accessors.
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
        /// Five more bounding variants share the four-ref-int shape, for jumping, selection,
        /// children, painting and solder mask. Each overwrites the caller's variables in place.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// This variant adds a by-value layer and a one-byte boolean result. It is the only
        /// bounding variant here that returns a value alongside the four ref ints.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute both take an object marshaled as IUnknown
        /// and return a change scope. The PreProcess and PostProcess slots take nothing and return
        /// nothing.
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

        /// <summary>
        /// Setting the X and Y size reports a one-byte boolean, while SetState_LayersUsed next to
        /// it returns void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinate collection is passed by ref. The callee may hand back a different
        /// reference or null, so callers should reread their variable after the call rather than
        /// keep an earlier copy.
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
        /// Each Closest query takes the probe point by value and writes its answer through ref
        /// ints. The boolean result comes back separately, as it does for AnchorIndexToCoord.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Positions and offsets are 32-bit ints, while rotation angles are doubles.
        /// SetState_RotateAroundXY takes both kinds in that order.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// Swapping sides and mirroring both take an int axis and a by-value mirror operation, with
        /// identical signatures in separate slots.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Identifier, descriptor, detail and handle text each return a fresh BSTR. The marshaler
        /// converts it into a managed string and then frees the native copy.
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
        /// The import and export pairs come unsuffixed and as Version4, Version6 and Version7. Each
        /// takes the same parameter list interface.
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
        /// RequiredParamterSpace keeps that spelling. Renaming it here would not move its slot, but
        /// it would break managed callers that use the name.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The Version3 export is the only export here that returns a one-byte boolean. Its import
        /// partner just above returns void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation returns a primitive and takes a one-byte flag named
        /// argAplyExtendData. RevertPadTransformation below takes no argument.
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
        /// MaskExpansion returns an int per mask layer, while HasMaskExpansion answers for the same
        /// layer as a one-byte boolean.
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
        /// Besides the container, the call takes two independent one-byte flags, which must be
        /// passed in the order last-state first, then vias-as-tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters return plain ints apart from topology, the paste mask flag and
        /// the plane connect style, which cross as enums or one-byte booleans.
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
        /// The two conversions run in opposite directions with different types. Percentage to
        /// expansion returns an int, which cannot hold a fractional part, while expansion to
        /// percentage returns a double.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// SetSelectedBitField is declared as a separate slot from SetProperty_Selected, although
        /// both take one one-byte flag.
        /// </summary>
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
        /// The three numbered misc flags each have a getter and a setter with the single-byte
        /// boolean convention.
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

        /// <summary>
        /// Tenting, paste, fabrication test point and assembly test point flags come in per-side
        /// Top and Bottom pairs. Tenting also has an unsuffixed pair, and each pair takes two
        /// slots.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        /// <summary>
        /// IsKeepout has a setter, while IsGroup and IsSmartUnion next to it are query-only.
        /// </summary>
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
        /// The membership flags for board, polygon, component, net, coordinate, dimension and
        /// polygon unshelving each pair a getter with a setter. This gives fourteen slots in a row.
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
        /// Saveability is checked against a file format version passed by value.
        /// </summary>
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

        /// <summary>
        /// The board origin is returned as two separate ints rather than as one point struct.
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
        /// The preview call takes eight arguments: a one-byte enable flag, an unsigned colour, a
        /// float opacity, two ints, and three float scale factors. Doubles for the floats must be
        /// cast, with the precision loss shown above for opacity.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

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
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap report through a one-byte boolean,
        /// while TryReplaceLayerByLayer returns void. Its board and map arguments also come in the
        /// reverse order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        /// <summary>
        /// HelpObjectIDStrings returns a single BSTR rather than a collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The procedure object crosses as an interface pointer, so the implementation may call
        /// back through it into managed code during the call.
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        void Import_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();

        void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// X1, X2, Y1 and Y2 each have a getter and a setter. RectHeight and RectWidth below are
        /// getters only.
        /// </summary>
        int GetProperty_X1();

        void SetProperty_X1([In] int argValue);

        int GetProperty_X2();

        void SetProperty_X2([In] int argValue);

        int GetProperty_Y1();

        void SetProperty_Y1([In] int argValue);

        int GetProperty_Y2();

        void SetProperty_Y2([In] int argValue);

        double GetProperty_Area();

        void SetProperty_Area([In] double argValue);

        double GetProperty_Rotation();

        void SetProperty_Rotation([In] double argValue);

        int GetProperty_RectHeight();

        int GetProperty_RectWidth();

        /// <summary>
        /// The native rectangle setter takes four ints by value, while its getter returns them
        /// through four ref ints in the same low-X, low-Y, high-X, high-Y order.
        /// </summary>
        void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

        void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TSmartUnionObjectType GetProperty_UnionType();

        void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);

        RT_PCB.TCoordPointWrapper GetProperty_Size();

        void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);

        /// <summary>
        /// The primitives container is returned as an interface reference, and it has no setter at
        /// this interface.
        /// </summary>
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

        /// <summary>
        /// The rotation handle offset is an int, while the neighbouring handle options are one-byte
        /// booleans.
        /// </summary>
        int GetProperty_RotationHandleOffset();

        void SetProperty_RotationHandleOffset([In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoDeregisterable();

        void SetProperty_AutoDeregisterable([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();

        void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Mirror();

        void SetProperty_Mirror([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The rotation centre appears here as a struct getter and again further down as a
        /// two-ref-int overload. These are two separate slots.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationCenter();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SharedPrimitives();

        void DoDraw([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void Invalidate();

        void Refresh();

        /// <summary>
        /// AddLine takes two endpoints, a width and a one-byte relative flag, and returns a track
        /// interface. AddArc below takes a centre, radius, width and two double angles, named
        /// argngle1 and argngle2 as they stand.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [MarshalAs(UnmanagedType.I1)] bool argRelative);

        [return: MarshalAs(UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);

        /// <summary>
        /// AddText has three overloads, each a separate slot. The second and third pass the text
        /// size by ref, so the caller's struct can be overwritten. The third also takes a bold flag
        /// in place of width and height.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText([In] RT_PCB.TCoordRectWrapper argRect, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);

        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In][MarshalAs(UnmanagedType.BStr)] string argString, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, int argTextWidth, int argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);

        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In][MarshalAs(UnmanagedType.BStr)] string argString, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)] bool argIsBold);

        /// <summary>
        /// The two CalculateTextRect overloads return the rectangle struct by value. One takes an
        /// existing text object, and the other takes a location, a BSTR and a template.
        /// </summary>
        RT_PCB.TCoordRectWrapper CalculateTextRect([In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);

        RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation, [In][MarshalAs(UnmanagedType.BStr)] string argText, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

        void FreePrimitives();

        void RegisterWithGroupWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void CancelGroupWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        void RegisterOnBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void UnRegisterFromBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        RT_PCB.TCoordPointWrapper GetState_BasePoint();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();

        void NotifyPrimitiveMove(int argx, int argy, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitivesLocked();

        /// <summary>
        /// The rotation handle has three overloads: a struct return, a two-int form and a four-int
        /// form. Each ref form overwrites every integer the caller supplies.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationHandle();

        void GetState_RotationHandle(ref int argPntX, ref int argPntY);

        void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);

        void GetState_RotationCenter(ref int argPntX, ref int argPntY);

        /// <summary>
        /// FromString accepts one BSTR. A null managed string crosses as a null BSTR.
        /// </summary>
        void FromString([In][MarshalAs(UnmanagedType.BStr)] string argStr);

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
        /// The callback is handed to the implementation as an interface pointer. A managed callback
        /// is reached through its COM wrapper and may run during the call.
        /// </summary>
        void EnumObjects([MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions, [In][MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);

        void DeleteObjectsFromUnion();

        void CollectObjectsToUnionFromBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowSelectPrimsInUnion();

        /// <summary>
        /// ExplodeToPrimtives keeps its spelling and takes a one-byte reset flag.
        /// </summary>
        void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);

        /// <summary>
        /// PlaceInSelection is overloaded on two different interface types, each in its own slot,
        /// while RemoveFromSelection only takes the group form.
        /// </summary>
        void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);

        void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

        void RemoveFromSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveValidForUnion([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EditingHandlesEnabled();

        /// <summary>
        /// This columns getter returns the smart-union columns interface. The drill-table-specific
        /// columns come from the suffixed getter further down, since a method cannot be overloaded
        /// on return type alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation GetProperty_Columns();

        void OnResizeFinish();

        void OnResizeStart();

        /// <summary>
        /// Resize takes a double scale and a base point by value.
        /// </summary>
        void Resize(double argScale, [In] RT_PCB.TCoordPointWrapper argBasePnt);

        /// <summary>
        /// This third initialisation slot carries a type-name suffix and takes a text object. It
        /// sits apart from the two InitAfterCreation overloads near the top.
        /// </summary>
        void InitAfterCreation_IDrillTableImplementation([In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argFontObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation GetProperty_UseFont();

        int GetProperty_LineWidth();

        void SetProperty_LineWidth([In] int argValue);

        /// <summary>
        /// SymbolSize is read-only at this interface, unlike the line width above it.
        /// </summary>
        int GetProperty_SymbolSize();

        /// <summary>
        /// A single LayerPairIndex, the LayerPairIndices integer array and a separate count are
        /// each exchanged independently. The signatures do not tie the count to the array's length.
        /// </summary>
        int GetProperty_LayerPairIndex();

        void SetProperty_LayerPairIndex([In] int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        StdTypesArray_intf.IDynIntegerArray GetProperty_LayerPairIndices();

        void SetProperty_LayerPairIndices([In][MarshalAs(UnmanagedType.Interface)] StdTypesArray_intf.IDynIntegerArray argValue);

        int GetProperty_LayerPairIndicesCount();

        void SetProperty_LayerPairIndicesCount([In] int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDrillTableColumnsImplementation GetProperty_Columns_IDrillTableImplementation();

        RT_PCB.TUnit GetProperty_PrimaryUnits();

        void SetProperty_PrimaryUnits([In] RT_PCB.TUnit argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseSecondaryUnits();

        void SetProperty_UseSecondaryUnits([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TDrillTableStyle GetProperty_DrillTableStyle();

        void SetProperty_DrillTableStyle([In] RT_PCB.TDrillTableStyle argValue);

        /// <summary>
        /// Imperial and metric precision are separate signed ints, and nothing in the signature
        /// bounds their range.
        /// </summary>
        int GetProperty_ImperialPrec();

        void SetProperty_ImperialPrec([In] int argValue);

        int GetProperty_MetricPrec();

        void SetProperty_MetricPrec([In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IncludeTotal();

        void SetProperty_IncludeTotal([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The stored bold font ID crosses as a bare pointer-sized value, with no ownership
        /// handling.
        /// </summary>
        IntPtr GetProperty_StoredBoldFontID();

        void SetProperty_StoredBoldFontID([In] IntPtr argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FromDotLegend();

        void SetProperty_FromDotLegend([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_UseFont([In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argValue);

        void SimpleRotate(int argx, int argy, double argRotationAngle);

        /// <summary>
        /// DrawSymbol takes a board, a symbol index, a position, an int scale and a text alignment,
        /// and returns nothing.
        /// </summary>
        void DrawSymbol([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, int argISymbol, int argX, int argY, int argScale, RT_PCB.TTextAlignment argTextAlignment);

        void CalcLayout();

        /// <summary>
        /// GetCellText combines a board, a column and a hole size info object into one returned
        /// BSTR, which the marshaler frees after copying.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCellText([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] IDrillTableColumnImplementation argColumn, [In][MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IHoleSizeInfo argHoleSizeInfo);

        void FillDefaultColumns();

        /// <summary>
        /// FillCustomColumns and SetColumnVisible take a column type set by value. SetColumnVisible
        /// also takes a one-byte visibility flag.
        /// </summary>
        void FillCustomColumns(RT_PCB.TDrillTableColumnTypeSet argTypeSet);

        void SetColumnVisible(RT_PCB.TDrillTableColumnTypeSet argTypeSet, [MarshalAs(UnmanagedType.I1)] bool argVisible);

        void UpdateColumnsAfterPlacement();

        /// <summary>
        /// SaveState and RestoreState take no arguments and occupy their own slots, separate from
        /// PushState and PopState declared near the top.
        /// </summary>
        void SaveState();

        void RestoreState();

        int GetVisibleColumnCount();

        /// <summary>
        /// Hide is the last declared member and so holds the final slot. Appending a member after
        /// it keeps every existing slot in place, whereas inserting one above shifts all later
        /// slots for native callers.
        /// </summary>
        void Hide();
    }
}
