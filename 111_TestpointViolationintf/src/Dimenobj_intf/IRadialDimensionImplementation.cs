/*
 * Declares a COM interface, reached through IUnknown under a fixed IID, for a dimension-style
 * drawing primitive with text, arrows, extension lines and references. The body first repeats the
 * members of the contained-object, primitive and container interfaces it inherits, grouped in
 * regions, and then adds the dimension members at the end. Interop builds the native method table
 * from this body alone, in declaration order, so the position of each member is part of the binary
 * contract with the other side. State moves between caller and object only through arguments, ref
 * parameters and return values.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace Dimenobj_intf
{
    /// <summary>
    /// The Guid is the IID that QueryInterface matches, so changing it makes casts from existing
    /// objects fail with E_NOINTERFACE, which interop raises as InvalidCastException.
    /// InterfaceIsIUnknown gives a table of the three IUnknown slots followed by the members below
    /// in source order, with no IDispatch slots, so late-bound callers cannot reach these methods
    /// by name.
    /// </summary>
    [ComVisible(true), Guid("e2b15914-3495-5845-83c2-070f24377197")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRadialDimensionImplementation :
        IDimensionImplementation,
        Datalib0_intf.IGroupImplementation,
        Datalib0_intf.IPrimitiveImplementation,
        ContainedObject_intf.IContainedObjectImplementation,
        BaseImplementation_intf.IBaseImplementation
    {
        #region IContainedObjectImplementation
        /// <summary>
        /// The base list adds no slots to this interface's COM table: inherited members get slots
        /// here only because they are declared again in this body, which also hides the base
        /// declarations in C#. This member therefore sits directly after IUnknown's three slots.
        /// Inserting, removing or moving any declaration shifts every later slot, and a native
        /// caller built against the old layout would then call the wrong method. The IntPtr crosses
        /// as a raw pointer-sized value that interop neither reads nor frees, so its lifetime stays
        /// with whichever side created it.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        #endregion
        #region IPrimitiveImplementation
	    /// <summary>
	    /// No member in this interface carries PreserveSig, so each native slot returns an HRESULT,
	    /// and a C# return value travels as a trailing out pointer. A failing HRESULT is thrown as
	    /// a .NET exception rather than returned. The object result arrives as a COM interface
	    /// pointer and is wrapped for managed use.
	    /// </summary>
	    [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// A bool marked I1 crosses as a single byte. Without the attribute, COM interop would
        /// marshal a bool as the two-byte VARIANT_BOOL, and the two sides would disagree on its
        /// width. On the way back, any nonzero byte reads as true.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is held as an opaque pointer through this getter and setter pair.
        /// Interop copies only the pointer value, so whatever it addresses is not kept alive or
        /// released by these calls.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        void CopyTo(
        [In, MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation argP,
        TCopyMode argCopyMode
        );
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each ref int is passed as a pointer to the caller's variable, so the caller must assign
        /// all four before the call, as C# requires, and reads the results from the same variables
        /// afterwards. These are four-byte signed ints, the same width that the later
        /// bounding-rectangle methods spell out with I4.
        /// </summary>
        void GetState_BoundingRectangle(
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY
        );
        /// <summary>
        /// Returns the rectangle through the hidden return pointer instead of four ref ints.
        /// TCoordRectWrapper is marshalled according to its own type declaration.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// This overload and the parameterless one above take two consecutive slots. Calls bind by
        /// slot, so the shared name does no harm, but their relative order must not change. COM has
        /// no overloading, so an exported type library would have to give one of them a decorated
        /// name.
        /// </summary>
        void InitAfterCreation(
        [In, MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard(
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argValue
        );
        /// <summary>
        /// A System.Guid crosses as a 16-byte GUID structure. GetGuid receives it through the
        /// hidden return pointer, and SetGuid passes it by value.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three mask widths (16, 8 and 16 bits) match the getters GetBitField1,
        /// GetState_BitField2 and GetState_BitField3, so a value read from one and written back
        /// loses no bits. An int argument must be cast explicitly, and in an unchecked context that
        /// cast drops the high bits.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// argMemoryIndex crosses as a plain four-byte int, and nothing in this declaration limits
        /// its range. The value comes back as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both dangling-end getters are declared before both setters. That grouping is part of the
        /// slot order and must stay as declared.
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
        /// WasInBoard is read-only across this interface because the table has no setter for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer-kind map crosses as a COM interface pointer in both directions. The setter
        /// receives a reference to the caller's object, not a copy of its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// The save index is a full int, while vIndex and vTag are 16-bit unsigned values. An int
        /// stored into one of the ushort setters must be cast, and values above 65535 lose their
        /// high bits.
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
        /// These "Direct" paste and solder mask accessors use the same types as the unsuffixed ones
        /// in the next region. The compiler will not catch a call to the wrong set, yet each is a
        /// distinct slot.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        #endregion
        #region IPrimitive
        /// <summary>
        /// This region label reappears below. Region names have no effect on the method table; only
        /// declaration order does.
        /// </summary>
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
        /// The Enabled family lists all seven getters and then all seven setters, each bool
        /// crossing as one byte. A new variant added later has to go at the end of the interface,
        /// not between these, or the setters' slots move.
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
        /// The returned BSTR is turned into a managed string, and the marshaller frees it; a null
        /// BSTR yields null. A string passed to the setter is copied into a fresh BSTR that is
        /// freed after the call, so a callee that keeps the value must copy it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID(
        [In, MarshalAs(UnmanagedType.BStr)]
        string argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay crosses as an eight-byte double, and this declaration fixes no
        /// unit for it.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        #endregion

        // IGroupImplementation
        // IPrimitiveImplementation
        #region IPrimitive
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        /// <summary>
        /// The pad owner is exchanged as a COM interface reference. Passing null sends a null
        /// interface pointer.
        /// </summary>
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TV7_LayerWrapper is passed by value in both directions, using the marshalling its own
        /// declaration defines.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error color is a 32-bit unsigned value, and its packing is not defined by this
        /// interface.
        /// </summary>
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
        /// <summary>
        /// The operation-state accessors run in getter then setter pairs from here to the end of
        /// the region, mixing bools, bytes, interfaces, pointers and counters. Each pair's position
        /// is fixed by the table.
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
        /// The connective node is another opaque pointer passed by value. Interop does not track
        /// what it points to, so the caller and the object must agree on its lifetime.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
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
        /// The FFPGAPin accessor pair also exchanges a raw pointer with no ownership conveyed by
        /// the marshaller.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion and touch timestamps are unsigned 32-bit values. The creation timestamp
        /// pair sits further down at its own fixed position.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three link getters are followed by the 3D-data getter and only then by the link
        /// setters. Regrouping them to read more neatly would shift slots.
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
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The expression result is stored by index as a one-byte bool.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape(
		[In, MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters
		);
        void Import_FromParameters_CustomPadShape(
		[In, MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters
		);
        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload,
        /// but it is a separate slot. Calling one in place of the other compiles without complaint.
        /// </summary>
        void Init(
		[In, MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive
		);
        /// <summary>
        /// argDoPushState crosses as one byte.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// argEventData is an opaque pointer passed through unchanged, and interop neither retains
        /// nor releases what it addresses.
        /// </summary>
        void EndModify([In] System.IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// EndCancelModify names its first flag argDoFinishModify, while CheckEndOrCancelModify
        /// below uses argIsFinishModify. Because arguments are positional, only order and type
        /// matter across the boundary.
        /// </summary>
        void EndCancelModify(
		[In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
		[In, MarshalAs(UnmanagedType.I1)] bool argDoPopState
		);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify(
		[In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
		[In, MarshalAs(UnmanagedType.I1)] bool argDoPopState
		);
        void CheckEndModify([In] System.IntPtr argEventData);
        /// <summary>
        /// The copy mode crosses as in Replicate, but the result is typed as the primitive
        /// interface. If the native object does not expose that interface, the cast on the managed
        /// side fails with an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
		TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        TCoordPointWrapper GetState_Location();
        /// <summary>
        /// Getstate_x and its neighbours spell "state" in lower case, unlike the GetState_ members.
        /// Renaming them leaves native callers unaffected, since they bind by slot, but breaks
        /// managed code compiled against the current names.
        /// </summary>
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x([In] int argx);
        void Setstate_y([In] int argy);
        /// <summary>
        /// The hit-test point is passed as two ints by value, and the answer comes back as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();
        /// <summary>
        /// This and the next four rectangle getters share one signature of four ref I4 ints.
        /// Nothing stops a call to the wrong variant, so each call has to name the right one
        /// explicitly.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
		[MarshalAs(UnmanagedType.I4)] ref int argLowX,
		[MarshalAs(UnmanagedType.I4)] ref int argLowY,
		[MarshalAs(UnmanagedType.I4)] ref int argHighX,
		[MarshalAs(UnmanagedType.I4)] ref int argHighY);
        void GetState_BoundingRectangleForSelection(
		[MarshalAs(UnmanagedType.I4)] ref int argLowX,
		[MarshalAs(UnmanagedType.I4)] ref int argLowY,
		[MarshalAs(UnmanagedType.I4)] ref int argHighX,
		[MarshalAs(UnmanagedType.I4)] ref int argHighY);
        void GetState_BoundingRectangleChildren(
		[MarshalAs(UnmanagedType.I4)] ref int argLowX,
		[MarshalAs(UnmanagedType.I4)] ref int argLowY,
		[MarshalAs(UnmanagedType.I4)] ref int argHighX,
		[MarshalAs(UnmanagedType.I4)] ref int argHighY);
        void GetState_BoundingRectangleForPainting(
		[MarshalAs(UnmanagedType.I4)] ref int argLowX,
		[MarshalAs(UnmanagedType.I4)] ref int argLowY,
		[MarshalAs(UnmanagedType.I4)] ref int argHighX,
		[MarshalAs(UnmanagedType.I4)] ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(
		[MarshalAs(UnmanagedType.I4)] ref int argLowX,
		[MarshalAs(UnmanagedType.I4)] ref int argLowY,
		[MarshalAs(UnmanagedType.I4)] ref int argHighX,
		[MarshalAs(UnmanagedType.I4)] ref int argHighY);
        /// <summary>
        /// The layer is passed by value and the rectangle through four ref ints. When the bool
        /// result is false, this declaration does not say whether the callee wrote the coordinates,
        /// so callers should not rely on them in that case.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
		TV7_LayerWrapper argL,
		[MarshalAs(UnmanagedType.I4)] ref int argLowX,
		[MarshalAs(UnmanagedType.I4)] ref int argLowY,
		[MarshalAs(UnmanagedType.I4)] ref int argHighX,
		[MarshalAs(UnmanagedType.I4)] ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// argGraphicalInterface is declared as object and sent as a COM interface pointer. A
        /// managed object passed here is exposed through a COM callable wrapper.
        /// Import_FromUser_Execute below has the same signature.
        /// </summary>
        TChangeScope Import_FromUser(
		[In, MarshalAs(UnmanagedType.Interface)]
		object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute(
		[In, MarshalAs(UnmanagedType.Interface)]
		object argGraphicalInterface);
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
        void On_RegisterWithSpatialWarehouse(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// A ref interface parameter crosses as a pointer to an interface pointer. After the call,
        /// the caller's variable holds whatever the callee stored there, which may be a different
        /// object or null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
		[MarshalAs(UnmanagedType.Interface)]
		ref Coordinates_intf.ICoordinatesImplementation argCoordinates
		);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
		[MarshalAs(UnmanagedType.Interface)]
		ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
		[In] TCoordRectWrapper argRect
		);
        /// <summary>
        /// The explicit In and Out here only state what ref already implies, so this parameter
        /// marshals the same as its neighbours.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
		[MarshalAs(UnmanagedType.Interface), In, Out]
		ref Coordinates_intf.ICoordinatesImplementation argCoordinates
		);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
		[MarshalAs(UnmanagedType.Interface)]
		ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
		[In] TCoordRectWrapper argRect
		);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
		[MarshalAs(UnmanagedType.Interface)]
		ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The query point goes in by value. The nearest hot spot comes back through two ref ints,
        /// with a bool result alongside.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
		int argLocX,
		int argLocY,
		[MarshalAs(UnmanagedType.I4)] ref int argHotSpotX,
		[MarshalAs(UnmanagedType.I4)] ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
		int argLocX,
		int argLocY,
		[MarshalAs(UnmanagedType.I4)] ref int argAnchorX,
		[MarshalAs(UnmanagedType.I4)] ref int argAnchorY);
        /// <summary>
        /// Only the anchor index is returned here. AnchorIndexToCoord below turns an index into
        /// coordinates through the same ref-int pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
		int argLocX,
		int argLocY,
		[MarshalAs(UnmanagedType.I4)] ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
		int argAnchorIndex,
		[MarshalAs(UnmanagedType.I4)] ref int argAnchorX,
		[MarshalAs(UnmanagedType.I4)] ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(
		[In, MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters
		);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
		[In, MarshalAs(UnmanagedType.Interface)]
		RT_ParameterList.IParameterList argParameters
		);
        /// <summary>
        /// Coordinates cross as four-byte ints and rotation angles as eight-byte doubles. No units
        /// are defined in this declaration.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share an identical signature, so a swapped call compiles
        /// silently.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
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
        bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The parameter-list import and export slots are fixed in this order: unsuffixed, then
        /// Version4, Version6 and Version7, then RequiredParamterSpace, then the Version3 pair.
        /// </summary>
        void Import_FromParameters(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Export_ToParameters_Version3 returns a bool, unlike the other exports. Its signature has
        /// to stay as declared, because adding or removing a return value changes the native slot's
        /// parameter list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// argAplyExtendData crosses as one byte, and the result is a primitive interface
        /// reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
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
        /// The container goes in as an interface reference, followed by two one-byte flags. The
        /// bool result comes back through the hidden return pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
		[In, MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation argTouchingPrims,
		[In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
		[In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks
		);
        void GetTouchedPadVia(
		[In, MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
		TV7_LayerWrapper argLayer
		);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated getters from here to GetState_Calculated_PowerPlaneConnectStyle take no
        /// arguments and return by value through the hidden return pointer.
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
        /// The expansion is an int and the percentage a double. Converting a percentage to an
        /// expansion keeps only an integer, so converting back with the next method may not give
        /// the starting percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take a single one-byte bool. They are
        /// separate slots that the compiler will not tell apart by type.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        /// <summary>
        /// Flags from here to InPolygonUnshelving mostly come as a getter followed by its setter.
        /// IsGroup and IsSmartUnion appear only as getters, so adding a setter for either has to go
        /// at the end of the table.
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
        /// The file-format value passed in is marshalled according to TAdvPCBFileFormatVersion's
        /// own declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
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
        /// The board origin is returned as two separate int calls. A caller needing both
        /// coordinates makes two native calls.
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
        /// The eight preview arguments are positional: a one-byte bool, a uint color, a float
        /// opacity, two ints, then three floats. Reordering same-typed arguments at a call site
        /// compiles without warning.
        /// </summary>
        void SetState_Preview(
		    [MarshalAs(UnmanagedType.I1)] bool argEnable,
		         uint argColor,
		        float argOpacity,
		        int argZ,
		        int argHeight,
		        float argSX,
		        float argSY,
		        float argSZ
		);
        /// <summary>
        /// argNetList is an interface reference to a container that the callee receives directly,
        /// not a copy.
        /// </summary>
        void GatherConnectedNets(
		[In, MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation argNetList
		);
        void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argPrimitive
		);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map before the board,
        /// while TryReplaceLayerByLayer below takes the board first. Matching the order by habit
        /// would pass the wrong interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
		[In, MarshalAs(UnmanagedType.Interface)]
		IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind,
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argBoard
		);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
		[In, MarshalAs(UnmanagedType.Interface)]
		IMechanicalLayerKindMap argLayerMap,
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argBoard
		);
        void TryReplaceLayerByLayer(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argBoard,
		[In, MarshalAs(UnmanagedType.Interface)]
		ILayersMap argLayerMap
		);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// argProc is an interface the callee calls back into. A managed implementation passed here
        /// is reached through a COM callable wrapper for as long as the native side holds it.
        /// </summary>
        void ExpandPrimitive(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// Position and extent values (x, y, lx, ly, hx, hy and the selection bounds) are plain int
        /// getter and setter pairs, each taking its own slot in this order.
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
        // IContainerImplementation
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Container();
        void RegisterWithGroupWarehouse(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argP
		);
        void CancelGroupWarehouseRegistration(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argP
		);
        void CancelPrimitivePrimaryWarehouseRegistrations(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argPrimitive
		);
        void CancelAllPrimitivePrimaryWarehouseRegistrations();
        void CancelAllPrimitiveRegistrations();
        void FreePrimitives();
        /// <summary>
        /// Lookup takes an int position and a TObjectId. This declaration states no bounds for the
        /// position, and GetPrimitiveCount below counts by TObjectSet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, TObjectId argObjectId);
        int GetPrimitiveCount(TObjectSet argObjSet);
        /// <summary>
        /// The two ProcessItems overloads differ only in their first argument's interface type and
        /// take consecutive slots. Swapping their order would send each caller's callback object to
        /// the other slot.
        /// </summary>
        void ProcessItems(
		[In, MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IItemMethod argProc, TObjectSet argObjSet);
        void ProcessItems(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IProcPrimitive argProc, TObjectSet argObjSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// FastSetState_XSizeYSize is a separate slot from SetState_XSizeYSize declared earlier,
        /// and both return one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        void SetState_Layer(TV7_LayerWrapper argLayer);
        void SetState_LayersUsedArray();
        void RemoveAutoInsertedConnectionsFromGroup(
		[MarshalAs(UnmanagedType.I1)] bool argHiddenOnly
		);
        void SetUnionIndexForAll();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLayerUsed(TV7_LayerWrapper argL);
        void SetLayerUsed(TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The new container kind goes in and a ContainerKind comes back through the hidden return
        /// pointer.
        /// </summary>
        AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
        void ClearLayerUsed();
        #endregion
        
        // ---- for Radial Dimension
        #region IDimensionImplementation
        TDimensionKind GetProperty_DimensionKind();
        /// <summary>
        /// The getter on the line above is the first slot that is not an inherited member. Keeping
        /// this dimension group last lets new members be appended without moving any inherited
        /// slot.
        /// </summary>
        void SetProperty_DimensionKind([In] TDimensionKind argValue);
        int GetProperty_x1();
        void SetProperty_x1([In] int argValue);
        int GetProperty_y1();
        void SetProperty_y1([In] int argValue);
        int GetProperty_TextX();
        void SetProperty_TextX([In] int argValue);
        int GetProperty_TextY();
        void SetProperty_TextY([In] int argValue);
        int GetProperty_LastX();
        void SetProperty_LastX([In] int argValue);
        int GetProperty_Lasty();
        void SetProperty_Lasty([In] int argValue);
        int GetProperty_Lastx1();
        void SetProperty_Lastx1([In] int argValue);
        int GetProperty_Lasty1();
        void SetProperty_Lasty1([In] int argValue);
        TV7_LayerWrapper GetProperty_LastLayer();
        void SetProperty_LastLayer([In] TV7_LayerWrapper argValue);
        int GetProperty_LastTextX();
        void SetProperty_LastTextX([In] int argValue);
        int GetProperty_LastTextY();
        void SetProperty_LastTextY([In] int argValue);
        int GetProperty_Size();
        void SetProperty_Size([In] int argValue);
        int GetProperty_LineWidth();
        void SetProperty_LineWidth([In] int argValue);
        int GetProperty_TextHeight();
        void SetProperty_TextHeight([In] int argValue);
        int GetProperty_TextWidth();
        void SetProperty_TextWidth([In] int argValue);
        /// <summary>
        /// The font index is a two-byte short, unlike the int-sized geometry values around it.
        /// </summary>
        short GetProperty_TextFont();
        void SetProperty_TextFont([In] short argValue);
        TUnitStyle GetProperty_Style();
        void SetProperty_Style([In] TUnitStyle argValue);
        /// <summary>
        /// TReference crosses by value in both directions according to its own declaration. The
        /// index and the separately settable count are plain ints, and this interface ties neither
        /// to the other.
        /// </summary>
        DimenObjDefs.TReference GetProperty_References(int argIndex);
        void SetProperty_References(int argIndex, [In] DimenObjDefs.TReference argValue);
        int GetProperty_References_Count();
        void SetProperty_References_Count([In] int argValue);
        int GetProperty_TextLineWidth();
        void SetProperty_TextLineWidth([In] int argValue);
        TDimensionTextPosition GetProperty_TextPosition();
        void SetProperty_TextPosition([In] TDimensionTextPosition argValue);
        int GetProperty_TextGap();
        void SetProperty_TextGap([In] int argValue);
        /// <summary>
        /// Text format, prefix and suffix strings use BSTRs in both directions. A null managed
        /// string becomes a null BSTR, and the marshaller frees each temporary BSTR after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextFormat();
        void SetProperty_TextFormat([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TDimensionUnit GetProperty_TextDimensionUnit();
        void SetProperty_TextDimensionUnit([In] TDimensionUnit argValue);
        int GetProperty_TextPrecision();
        void SetProperty_TextPrecision([In] int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextPrefix();
        void SetProperty_TextPrefix([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextSuffix();
        void SetProperty_TextSuffix([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        double GetProperty_TextValue();
        void SetProperty_TextValue([In] double argValue);
        int GetProperty_ArrowSize();
        void SetProperty_ArrowSize([In] int argValue);
        int GetProperty_ArrowLineWidth();
        void SetProperty_ArrowLineWidth([In] int argValue);
        int GetProperty_ArrowLength();
        void SetProperty_ArrowLength([In] int argValue);
        TDimensionArrowPosition GetProperty_ArrowPosition();
        void SetProperty_ArrowPosition([In] TDimensionArrowPosition argValue);
        int GetProperty_ExtensionOffset();
        void SetProperty_ExtensionOffset([In] int argValue);
        int GetProperty_ExtensionLineWidth();
        void SetProperty_ExtensionLineWidth([In] int argValue);
        int GetProperty_ExtensionPickGap();
        void SetProperty_ExtensionPickGap([In] int argValue);
        /// <summary>
        /// The positioner is exchanged as a COM interface reference, so the setter shares the
        /// caller's object rather than copying it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPositionerImplementation GetProperty_Positioner();
        void SetProperty_Positioner([In, MarshalAs(UnmanagedType.Interface)] IPositionerImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Undo();
        void SetProperty_Undo([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseTTFonts();
        void SetProperty_UseTTFonts([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Bold();
        void SetProperty_Bold([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Italic();
        void SetProperty_Italic([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RebuildTTFPoly();
        void SetProperty_RebuildTTFPoly([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FontName();
        void SetProperty_FontName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The move and transform operations that follow come in Associated and Disassociated pairs
        /// with identical signatures, so only the name selects the behaviour.
        /// </summary>
        void RepositionDimensionPrimitives();
        void MoveTextByXY(int argx, int argy);
        void MoveTextToXY(int argx, int argy);
        void MoveByXY_Associated(int argx, int argy);
        void MoveByXY_Disassociated(int argx, int argy);
        void SetState_RotateAroundXY_Associated(int argx, int argy, double argRotationAngle);
        void SetState_RotateAroundXY_Disassociated(int argx, int argy, double argRotationAngle);
        void SetState_Mirror_Associated(int argxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror_Disassociated(int argxis, TMirrorOperation argMirrorOperation);
        [return: MarshalAs(UnmanagedType.I1)]
        bool State_Changed();
        void State_Update();
        void State_ForceChange();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Disassociated();
        void References_Add(DimenObjDefs.TReference argR);
        void References_Delete(int argIndex);
        void References_DeleteLast();
        /// <summary>
        /// The search starts at argStartIndex and returns an int position.
        /// </summary>
        int References_IndexOf(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argP,
		int argStartIndex);
        void References_Clear();
        TObjectSet References_ObjectKinds();
        [return: MarshalAs(UnmanagedType.I1)]
        bool References_Validate();
        void References_PrepareForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReferenceValid(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// ReferenceIndexToCoord looks a reference up by its int index, while ReferenceToCoord
        /// below takes a TReference value. Both write the point through two ref ints.
        /// </summary>
        void ReferenceIndexToCoord(
		int argIndex,
		[MarshalAs(UnmanagedType.I4)] ref int argx,
		[MarshalAs(UnmanagedType.I4)] ref int argy);
        void ReferenceToCoord(
		DimenObjDefs.TReference argR,
		[MarshalAs(UnmanagedType.I4)] ref int argx,
		[MarshalAs(UnmanagedType.I4)] ref int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Referance_ValidSmartUnion(
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argP);
        TSmartUnionObjectTypeSet References_UnionTypess();
        void Referance_Union_ValidateAfterLoad();
        void Update();
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation Text();
        /// <summary>
        /// A ref struct marked In and Out is copied to the callee and copied back, so changes the
        /// callee makes replace the caller's TReference.
        /// </summary>
        void TransformReferance(
		[In, Out] ref DimenObjDefs.TReference argR,
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ResetPrefixIfNeeded();
        void SwapX();
        void SwapY();
        /// <summary>
        /// The four arguments are positional: an int index, a point struct by value, an int, and an
        /// interface reference that may be null.
        /// </summary>
        void References_Set(
		int argIndex,
		[In] RT_PCB.TCoordPointWrapper argCoordPoint,
		int argnchor,
		[In, MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ChangeLocation(RT_PCB.TCoordPointWrapper argCoordPoint);
        double GetProperty_AngleStep();
        void SetProperty_AngleStep([In] double argValue);
        /// <summary>
        /// Three ints come first and the double angle last. An angle passed in an int position
        /// would be converted silently at the call site.
        /// </summary>
        void MoveKinkAndTextByXY(
	    int argx,
	    int argy,
	    int argDistance,
	    double argngle
	);
        /// <summary>
        /// The four track accessors return interface references, and a null native pointer comes
        /// back as null. These are the last slots in the table, so members appended after them
        /// leave every earlier position unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Arrow_Track1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Arrow_Track2();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Line1_Track();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Line2_Track();
        #endregion
    }
}
