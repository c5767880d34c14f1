/*
 * Declares the COM contract, keyed by the interface ID below, through which managed and native
 * code call each other on one accordion-style primitive. It covers wrapper pointers, saved state
 * and modify cycles, geometry and layers, masks and keepouts, selection, parameter import and
 * export, union membership and segment tuning. The interface derives from IUnknown only, so native
 * callers reach each method by its vtable slot, and slot order is set by declaration order here,
 * not by names. Under .NET COM interop the base interfaces listed add no slots to this interface's
 * own layout. Every method returns an HRESULT natively: a failing HRESULT surfaces as an exception
 * in managed callers, and each C# return value travels as a trailing out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace AbstractAccordionObject_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and Guid fixes the interface ID that QueryInterface
    /// matches on. InterfaceIsIUnknown gives a plain IUnknown-derived vtable with no IDispatch, so
    /// late-bound clients can't call it. Changing the Guid, or inserting, removing or reordering
    /// any member, shifts what native code sees and breaks callers built against the earlier
    /// layout. New members belong at the end.
    /// </summary>
    [ComVisible(true)]
    [Guid("c9dd54e4-7fb8-5c23-84c6-4ef7ef9c18e8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAbstractAccordionObjectImplementation : 
        SmartUnionObject_intf.IMoveableSmartUnionObjectImplementation,
        SmartUnionObject_intf.ISmartUnionObjectImplementation,
        RectObj_intf.IRectangularPrimitiveImplementation,
        Datalib0_intf.IKeepoutPrimitiveImplementation,
        Datalib0_intf.IPrimitiveImplementation,
        ContainedObject_intf.IContainedObjectImplementation,
        BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// IntPtr crosses unchanged, so the marshaller neither counts references on nor frees what
        /// it points to; its lifetime is left to the two sides.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// Passes the pointer as given, with no conversion or check by the marshaller; pairs with
        /// the getter above.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// UnmanagedType.Interface on object marshals as a bare IUnknown pointer. The caller gets
        /// whatever managed object or runtime wrapper that pointer maps to, and a null pointer
        /// comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The argument goes out as an IUnknown pointer; a managed object passed here reaches
        /// native code through a COM-callable wrapper.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// I1 makes the flag a single byte, with true sent as 1, instead of the two-byte
        /// VARIANT_BOOL that COM interop uses for bool by default. The native side must read
        /// exactly one byte.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// A typed interface return is wrapped as this interface type for managed use. A null
        /// pointer from native code arrives as null, which callers should test for before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// This getter and the setter below carry the pointer untouched in both directions, and
        /// neither wraps it in any managed type.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Enum parameters such as TCopyMode marshal as their underlying integer. The managed enum
        /// values must therefore stay numerically equal to the native ones, or the callee sees a
        /// different mode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Both arguments are in-only. The reference argP is not written back, though the object it
        /// names can still be changed by the callee.
        /// </summary>
        void CopyTo(
            [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,
            RT_PCB.TCopyMode argCopyMode
        );

        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four ref ints go as pointers to caller-owned storage. Values the caller puts in are
        /// visible to the callee, and whatever the callee writes comes back. C# requires all four
        /// to be assigned before the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        /// <summary>
        /// Returns the bounding rectangle as one wrapper value, rather than through four ref ints
        /// as the method above does.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();


        /// <summary>
        /// Overloads are allowed, but each one takes its own vtable slot in declaration order. The
        /// parameterless form therefore sits just before the form taking a data-model primitive.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation(
            [In, MarshalAs(UnmanagedType.Interface)] 
            PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid is blittable and crosses as the 16-byte GUID structure by value, in both
        /// this getter and the setter below.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// Mask widths differ: the first and third fields take 16-bit values and the second takes 8
        /// bits, matching the three bit-field getters further down. A wider managed value needs an
        /// explicit cast, which by default drops the high bits.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The selection-memory index is a plain signed int that the marshaller does not
        /// range-check; any bound on it is enforced, if at all, by the implementing side.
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
        /// WasInBoard has a getter but no setter in this interface, unlike InBackground below and
        /// InBoard further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap(
            [In, MarshalAs(UnmanagedType.Interface)] 
            RT_PCB.IMechanicalLayerKindMap argValue
        );


        /// <summary>
        /// Reads back the three bit fields at the same widths their setters use. The names mix a
        /// plain Get prefix with GetState_, and the prefix has no effect on slot or marshalling.
        /// </summary>
        ushort GetBitField1();


        byte GetState_BitField2();


        ushort GetState_BitField3();


        int GetState_IndexForSave();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();


        /// <summary>
        /// Unsigned 32-bit with no matching setter here. Values above int.MaxValue are valid and
        /// turn negative if cast to int unchecked.
        /// </summary>
        uint GetState_LocalUniqueID();


        /// <summary>
        /// vIndex and vTag are 16-bit unsigned in both getter and setter, so they range from 0 to
        /// 65535.
        /// </summary>
        ushort GetState_vIndex();


        ushort GetState_vTag();

        /// <summary>
        /// These setters and IndexForSave use [In] on by-value blittable arguments. That changes
        /// nothing, since by-value blittable arguments are in-only anyway.
        /// </summary>
        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] ushort argValue);

        void SetState_vTag([In] ushort argValue);

        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Each Direct mask accessor has its own slot, separate from the non-Direct accessors
        /// further down that use the same enum and int types. Callers must pick the intended one by
        /// name.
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
        /// Plain expansion values here are ints, while the paste-mask percentages further down are
        /// doubles. GetState_MaskExpansionFromPercentageOnLayer and its counterpart convert between
        /// the two for a given layer.
        /// </summary>
        int GetState_PasteMaskExpansion();


        int GetState_PasteMaskManualExpansion();


        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();


        int GetState_SolderMaskExpansion();


        int GetState_SolderMaskManualExpansion();


        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();


        /// <summary>
        /// These setters omit [In]; for by-value int and enum arguments that is the same as marking
        /// them in-only.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);


        void SetState_PasteMaskManualExpansion(int argValue);


        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);


        void SetState_SolderMaskExpansion(int argValue);


        void SetState_SolderMaskManualExpansion(int argValue);


        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled getters follow, and then seven matching setters: plain, Direct and five
        /// v-prefixed variants. Each one exchanges a single-byte boolean.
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

        void SetProperty_Enabled(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_Direct(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vNet(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vPolygon(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vComponent(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vCoordinate(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vDimension(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The native side allocates the returned BSTR, and the marshaller converts it to a string
        /// and frees it, so native code must not free it again. A null BSTR comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// For an in-only BSTR the marshaller allocates a copy for the call and frees it when the
        /// call returns. The callee must make its own copy if it keeps the text.
        /// </summary>
        void SetProperty_UniqueID(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);

        /// <summary>
        /// The double crosses as a 64-bit IEEE value with no conversion in either direction.
        /// </summary>
        double GetState_PropagationDelay();


        void SetState_PropagationDelay(
            [In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();


        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);


        /// <summary>
        /// The object ID comes back as an integer-backed enum and has no setter in this interface.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();


        /// <summary>
        /// This by-value bool has no [In], which for a by-value argument is the same as [In]. Only
        /// the I1 setting changes the width.
        /// </summary>
        void SetQueuedForRedraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);


        RT_PCB.TV7_LayerWrapper GetInstance_Layer();


        void SetInstance_Layer(
            RT_PCB.TV7_LayerWrapper argValue);

        /// <summary>
        /// IsModified is read-only here; the modify-cycle methods further down are the only other
        /// members whose names refer to modification.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        uint GetDRCErrorColor();

        /// <summary>
        /// Returns the DRC state as an integer-backed enum, next to the raw uint colour above,
        /// whose bit layout this interface does not state.
        /// </summary>
        RT_PCB.TDRCState GetDRCState();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();


        void SetState_PasteMaskEnabled(
            [MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();


        void SetState_PasteMaskManualEnabled(
            [MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();


        void SetState_PasteMaskUsePercent(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// Paste-mask percentages travel as 64-bit doubles, each with a one-byte use-percent flag
        /// beside it. There are separate pairs for the plain and the Manual settings.
        /// </summary>
        double GetState_PasteMaskPercent();


        void SetState_PasteMaskPercent(
            [In] double argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();


        void SetState_PasteMaskManualUsePercent(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);


        double GetState_PasteMaskManualPercent();


        void SetState_PasteMaskManualPercent(
            [In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying(
            [MarshalAs(UnmanagedType.I1)] bool argValue
        );

        /// <summary>
        /// Selection-memory flags fit in one byte, so at most eight flag bits are carried.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();


        void SetOperState_SelectionMemoryFlags(byte argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();


        void SetOperState_BackConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();


        void SetOperState_ForwardConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);


        /// <summary>
        /// The connective node crosses as a raw pointer in both directions; the marshaller does
        /// nothing to keep what it points to alive.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();


        void SetOperState_ConnectiveNode(
            IntPtr argValue);


        /// <summary>
        /// The preview colour (uint) and opacity (float) use the same types as the matching
        /// arguments of SetState_Preview further down.
        /// </summary>
        uint GetOperState_PreviewColor();


        void SetOperState_PreviewColor(
            uint argValue);


        /// <summary>
        /// The float is 32-bit single precision; assigning a double needs an explicit cast and
        /// loses precision.
        /// </summary>
        float GetOperState_PreviewOpacity();


        void SetOperState_PreviewOpacity(
            float argValue);


        /// <summary>
        /// Five group-typed links follow as getter and setter pairs: vPolygon, vComponent,
        /// vCoordinate, vDimension and vLibComponent. vNet comes later in its own pair, and each
        /// setter passes the group pointer in-only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();


        void SetOperState_vPolygon(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();


        void SetOperState_vComponent(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();


        void SetOperState_vCoordinate(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();


        void SetOperState_vDimension(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();


        void SetOperState_vLibComponent(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue);


        /// <summary>
        /// The FPGA pin link is a raw pointer, not an interface, so no reference counting happens
        /// on it when it crosses.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();


        void SetOperState_FFPGAPin(
            IntPtr argValue);


        int GetOperState_SubPolyIndex();


        void SetOperState_SubPolyIndex(
            int argValue);


        /// <summary>
        /// The deletion and touch timestamps here and the creation timestamp further down are all
        /// plain unsigned 32-bit values with getter and setter pairs. Casting them to int unchecked
        /// turns values above int.MaxValue negative.
        /// </summary>
        uint GetOperState_DeletionTimestamp();


        void SetOperState_DeletionTimestamp(
            uint argValue);


        uint GetOperState_TouchTimestamp();


        void SetOperState_TouchTimestamp(
            uint argValue);


        /// <summary>
        /// The violations container comes back as an interface pointer, or null. The setter hands
        /// the reference over in-only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();


        void SetOperState_Violations(
            [In, MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();


        void SetOperState_vSharedUnion(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IPCB_SharedUnion argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();


        void SetOperState_SharedUnionOwner(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Three link getters come first, then the 3D data getter, then the three link setters.
        /// Slot order follows this interleaving, not any pairing of getter with setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation
        GetProperty_3DData();

        void SetProperty_VNext(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();


        void SetOperState_vNet(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue);


        /// <summary>
        /// The union index and the sub-polygon index above are signed ints, so negative values pass
        /// through unchanged.
        /// </summary>
        int GetOperState_UnionIndex();


        void SetOperState_UnionIndex(
            int argValue);


        uint GetOperState_CreationTimestamp();


        void SetOperState_CreationTimestamp(
            uint argValue);


        /// <summary>
        /// The keepout restriction set is returned by value, and the setter takes it [In]. It has
        /// no MarshalAs, so it uses the type's default marshalling.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet
        GetProperty_KeepoutRestrictions();


        void SetProperty_KeepoutRestrictions(
            [In]
            RT_PCB.TKeepoutRestrictionsSet argValue);


        /// <summary>
        /// KeepoutEnabled is read-only in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();


        /// <summary>
        /// The setter and the getter below take the same int index, and nothing in the signature
        /// bounds it.
        /// </summary>
        void ExpressionResults_Set(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);


        /// <summary>
        /// Two booleans come back, each one byte: the method's own result and the out flag. Because
        /// the flag is out, the callee must write it, and no value is sent in from the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);


        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();


        void SwapLayerPairsForCustomMaskLayers();


        /// <summary>
        /// The custom pad shape export and import both take the parameter list in-only. The list
        /// object itself is still what the callee reads from or writes into.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters);


        void Import_FromParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload
        /// but sits in its own slot.
        /// </summary>
        void Init(
            [In, MarshalAs(UnmanagedType.Interface)] 
            PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive
        );
        /// <summary>
        /// The modify-cycle methods take one-byte flags, except EndModify and CheckEndModify, which
        /// take a raw event-data pointer.
        /// </summary>
        void BeginModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// The event data arrives as an IntPtr, so the marshaller neither copies nor frees whatever
        /// it points to.
        /// </summary>
        void EndModify(
            [In] IntPtr argEventData);
        void CancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// The finish flag comes before the pop-state flag. Both are bools, so swapped arguments at
        /// a call site still compile.
        /// </summary>
        void EndCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// Keeps the same order as EndCancelModify: the finish flag first, then the pop-state flag.
        /// </summary>
        void CheckEndOrCancelModify(
            [In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, 
            [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify(
            [In] IntPtr argEventData);

        /// <summary>
        /// Takes the same copy mode as Replicate but returns the primitive interface type, and it
        /// occupies its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();


        void SetState_Default();

        /// <summary>
        /// Location is available both as one wrapper value and as separate x and y getters and
        /// setters further down.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location(
            [In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);
        void Setstate_y(int argy);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);


        int ViolationCount();


        /// <summary>
        /// Five more bounding-rectangle variants follow. Each one fills the same four ref ints in
        /// low-x, low-y, high-x, high-y order.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Adds a layer argument before the four refs, plus a one-byte result. Because the four are
        /// ref, any the callee leaves unwritten keep the values the caller passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY,
            ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();


        /// <summary>
        /// Takes an untyped IUnknown graphical interface and returns a TChangeScope enum.
        /// Import_FromUser_Execute below repeats the same argument and result types, with
        /// no-argument PreProcess and PostProcess slots around it.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser(
            [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);


        void Import_FromUser_PreProcess();


        RT_PCB.TChangeScope Import_FromUser_Execute(
            [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);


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
        /// The primary and spatial registration methods come in register and cancel pairs. The
        /// spatial pair takes a board primitive in-only.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();


        void On_CancelPrimaryWarehouseRegistration();


        void On_RegisterWithSpatialWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);


        void On_CancelSpatialWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);


        /// <summary>
        /// The collection is passed by ref: the native side receives a pointer to the interface
        /// pointer and may replace it. The managed variable is then updated with whatever pointer
        /// comes back, including null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);


        /// <summary>
        /// The InRect variant adds an in-only rectangle after the by-ref collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            RT_PCB.TCoordRectWrapper argRect
        );


        /// <summary>
        /// The anchor variants mirror the two methods above, with the same by-ref collection and
        /// optional in-only rectangle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);


        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            RT_PCB.TCoordRectWrapper argRect
        );


        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates);


        /// <summary>
        /// The location goes in by value and the result comes back through the two refs. The
        /// one-byte return value is separate from them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
            int argLocX,
            int argLocY,
            ref int argHotSpotX,
            ref int argHotSpotY
        );


        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
            int argLocX,
            int argLocY, 
            ref int argAnchorX,
            ref int argAnchorY
        );


        /// <summary>
        /// This method writes one int index through a ref. AnchorIndexToCoord below takes an int
        /// index by value and writes two ref coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
            int argLocX,
            int argLocY,
            ref int argAnchorIndex
        );


        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
            int argAnchorIndex, 
            ref int argAnchorX,
            ref int argAnchorY
        );


        void HighLight();

        void ConnectivelyInValidate();


        void HideNetConnects();


        void ShowNetConnects();


        void HideNetJumpers();


        void ShowNetJumpers();


        /// <summary>
        /// Both methods here take the same in-only parameter list and return a one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY each take two ints by value. The types
        /// don't separate an offset from an absolute point.
        /// </summary>
        void FreeRotate(
            int argx, int argy);
        void MoveByXY(
            int argx, int argy);
        void FastMoveByXY(
            int argx, int argy);
        void MoveToXY(
            int argx, int argy);

        /// <summary>
        /// The rotation angle is a double, both here and in SetState_RotateAroundXY below, which
        /// adds two int coordinates before it.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// The swap and mirror methods both take an int axis first and then a mirror-operation
        /// enum.
        /// </summary>
        void SetState_SwapToOtherSide(
            int argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation
        );


        void SetState_Mirror(
            int argAxis,
            RT_PCB.TMirrorOperation argMirrorOperation
        );


        void SetState_SwapLayerPairs();


        void SetState_RotateAroundXY(
            int argx,
            int argy,
            double argRotationAngle
        );


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(
            int argPntX,
            int argPntY
        );


        /// <summary>
        /// These descriptor-style getters all return BSTRs under the ownership rule above, as do
        /// ObjectIDString, ShortDescriptorString and HelpObjectIDStrings.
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
        bool MaskIsDefinedOnLayer(
            [In]
            RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();


        /// <summary>
        /// The plain, Version4, Version6 and Version7 formats each have an import and export pair,
        /// and Version3 has its pair after RequiredParamterSpace. Every version has its own slots.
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
        /// Among the Export_ToParameters methods, only this one returns a one-byte bool; the others
        /// return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters);


        /// <summary>
        /// Returns a primitive and takes one one-byte flag. RevertPadTransformation below takes no
        /// arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);


        void RevertPadTransformation();


        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();


        RT_PCB.TObjectId GetState_ObjectIdUseOwner();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();


        /// <summary>
        /// MaskExpansion returns an int for a layer, and HasMaskExpansion returns a one-byte flag
        /// for the same argument type.
        /// </summary>
        int MaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);


        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(
            RT_PCB.TV7_LayerWrapper argMaskLayer);


        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();


        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();


        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();


        /// <summary>
        /// Two one-byte flags follow the container. The container reference is in-only, but the
        /// callee can still add to the object it names.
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
            RT_PCB.TV7_LayerWrapper argLayer
        );


        void SetState_Board(
            [In, MarshalAs(UnmanagedType.Interface)] 
            Datalib0_intf.IPrimitiveImplementation argBoard);


        /// <summary>
        /// Twelve read-only calculated getters follow, none with a setter. Most return int;
        /// Topology and PowerPlaneConnectStyle are enums, and PasteMaskEnabled is a one-byte bool.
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
        /// Converts from a double percentage to an int expansion for a layer. The next method takes
        /// an int expansion and returns a double; both take the layer first.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);


        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer,int argMaskExpansion);
        /// <summary>
        /// Selected has a getter and setter, and SetSelectedBitField below is a separate setter
        /// slot with the same one-byte argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        void SetSelectedBitField(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// Each flag from PrimUsed through InPolygonUnshelving is exchanged as one byte. IsGroup,
        /// IsSmartUnion and IsElectricalPrim have no setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        /// <summary>
        /// The setter matching this getter is named SetRealTimeDRCError, not SetDRCError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        void SetRealTimeDRCError(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();


        void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        void SetTearDrop(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        /// <summary>
        /// Tenting has an overall flag plus top and bottom flags, each with its own getter and
        /// setter. The paste-enabled, test-point and assembly test-point flags come only in top and
        /// bottom forms.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        void SetIsTenting(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        void SetIsTenting_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();

        void SetIsPasteEnabled_Top(
            [MarshalAs(UnmanagedType.I1)]

            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();

        void SetIsPasteEnabled_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();

        void SetIsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();

        void SetIsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();


        void SetIsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();


        void SetIsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();


        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();


        void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();


        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();


        void SetAllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();


        void SetPolygonOutline(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();


        void SetTempLocked(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();


        void SetInBoard(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();


        void SetInPolygon(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();


        void SetInComponent(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();


        void SetInNet(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();

        void SetInCoordinate(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();


        void SetInDimension(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();


        void SetInPolygonUnshelving(
            [MarshalAs(UnmanagedType.I1)]
            bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// The required file-format version is passed as an integer-backed enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(
            RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// Net, component and polygon come back as group interfaces, and the differential pair as a
        /// primitive interface.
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
        /// HandleNeeded returns a one-byte flag. CreateHandle and DestroyHandle take no arguments
        /// and return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();

        /// <summary>
        /// Eight arguments in a fixed order of mixed widths: one byte, uint, float, two ints and
        /// three floats. The native signature must match exactly. The three trailing floats share a
        /// type, so swapping them still compiles.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            uint argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ);

        void GatherConnectedNets(
            [In, MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation
                    argNetList);


        void SwapAssemblyTestPoint();


        void SwapFabricationTestPoint();


        void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// Takes the layer map first, then the kind enum, then the board, and returns a one-byte
        /// result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );

        /// <summary>
        /// Argument order here is board first and map second, the reverse of the two methods above,
        /// and it returns nothing. The argument types differ, so a swap won't compile.
        /// </summary>
        void TryReplaceLayerByLayer(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.ILayersMap argLayerMap
        );

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive
        DMGeometricPrimitive();

        /// <summary>
        /// InKeepoutRestriction takes a restriction set by value, while
        /// IsPrimitiveInKeepoutRestriction further down takes a primitive.
        /// </summary>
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
        /// The processing callback is passed in-only as an interface pointer.
        /// </summary>
        void ExpandPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();
        void Import_KeepoutRestrictions(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_KeepoutRestrictions(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The two keepout conversions each return a one-byte result and take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();

        void SetKeepoutPrimDefaultValues(
            [In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// X1, X2, Y1 and Y2 are ints with getter and setter pairs. Area and Rotation are doubles.
        /// RectHeight and RectWidth are read-only.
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
        /// Takes four ints by value in low-x, low-y, high-x, high-y order. The getter below returns
        /// the same four through refs.
        /// </summary>
        void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

        void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TSmartUnionObjectType GetProperty_UnionType();

        void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);

        RT_PCB.TCoordPointWrapper GetProperty_Size();

        void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowUnionShape();

        void SetProperty_ShowUnionShape([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The alignment getter is a property here, while its setter is SetState_Alignment further
        /// down.
        /// </summary>
        RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ExpansionEnabled();

        void SetProperty_ExpansionEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RotationHandleEnabled();

        void SetProperty_RotationHandleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseMiddleHandles();

        void SetProperty_UseMiddleHandles([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetProperty_RotationHandleOffset();

        void SetProperty_RotationHandleOffset([In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoDeregisterable();

        void SetProperty_AutoDeregisterable([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();

        void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Mirror();

        void SetProperty_Mirror([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The rotation centre comes back as a wrapper here and through two ref ints in the
        /// overload further down.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationCenter();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SharedPrimitives();

        void DoDraw(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard);

        void Invalidate();

        void Refresh();

        /// <summary>
        /// Returns the new track, or null. Four coordinate ints and a width share one type, so
        /// misordered arguments compile, and the relative flag crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation AddLine(
            int argx1,
            int argy1,
            int argx2,
            int argy2,
            int argLineWidth,
            [MarshalAs(UnmanagedType.I1)]
            bool argRelative
        );

        /// <summary>
        /// The centre, radius and width are ints, and the two angles are doubles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Arcobj_intf.IArcImplementation AddArc(
            int argCx,
            int argCy,
            int argRadius,
            int argLineWidth,
            double argngle1,
            double argngle2
        );

        /// <summary>
        /// Three AddText overloads take slots in this order. The first works from a rectangle and
        /// an alignment. The second and third start with x, y, text and settings, pass the text
        /// size by ref so the callee can read and update it, and end with one or two one-byte
        /// flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(
            [In] RT_PCB.TCoordRectWrapper argRect,
            [In, MarshalAs(UnmanagedType.BStr)] string argValue,
            [In, MarshalAs(UnmanagedType.Interface)]
            Textobj_intf.ITextImplementation argTemplate,
            RT_PCB.TTextAlignment argAlignment
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(
            int argx1,
            int argy1,
            [In, MarshalAs(UnmanagedType.BStr)] string argString,
            [In, MarshalAs(UnmanagedType.Interface)]
            Textobj_intf.ITextImplementation argTextSettings,
            int argTextWidth, int argTextHeight,
            ref RT_PCB.TCoordPointWrapper argTextSize,
            [MarshalAs(UnmanagedType.I1)]
            bool argDoNotDraw
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation AddText(
            int argx1,
            int argy1,
            [In, MarshalAs(UnmanagedType.BStr)] string argString,
            [In, MarshalAs(UnmanagedType.Interface)]
            Textobj_intf.ITextImplementation argTextSettings,
            ref RT_PCB.TCoordPointWrapper argTextSize,
            [MarshalAs(UnmanagedType.I1)]
            bool argDoNotDraw,
            [MarshalAs(UnmanagedType.I1)]
                bool argIsBold
        );

        /// <summary>
        /// Each CalculateTextRect overload has its own slot. The second takes the same three
        /// arguments as CreateText below, which returns a text object instead of a rectangle.
        /// </summary>
        RT_PCB.TCoordRectWrapper CalculateTextRect(
            [In, MarshalAs(UnmanagedType.Interface)]
            Textobj_intf.ITextImplementation
                argText);

        RT_PCB.TCoordRectWrapper CalculateTextRect(
            [In] RT_PCB.TCoordPointWrapper argLocation,
            [In, MarshalAs(UnmanagedType.BStr)] string argText,
            [In, MarshalAs(UnmanagedType.Interface)]
            Textobj_intf.ITextImplementation argTemplate
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation CreateText(
            [In] RT_PCB.TCoordPointWrapper argLocation,
            [In, MarshalAs(UnmanagedType.BStr)] string argValue,
            [In, MarshalAs(UnmanagedType.Interface)]
            Textobj_intf.ITextImplementation argTemplate
        );

        void FreePrimitives();

        void RegisterWithGroupWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );

        void CancelGroupWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argP
        );

        void RegisterOnBoard(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );

        void UnRegisterFromBoard(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );

        RT_PCB.TCoordPointWrapper GetState_BasePoint();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();

        /// <summary>
        /// Two ints come before the in-only primitive.
        /// </summary>
        void NotifyPrimitiveMove(
            int argx,
            int argy,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );

        void SetState_PrimitivesLocked(
            [MarshalAs(UnmanagedType.I1)]
            bool argLocked
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PrimitivesLocked();

        /// <summary>
        /// The three GetState_RotationHandle overloads sit in this slot order: a wrapper return,
        /// then two ref ints, then four ref ints.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_RotationHandle();

        void GetState_RotationHandle(
            ref int argPntX,
            ref int argPntY
        );

        void GetState_RotationHandle(
            ref int argPntX,
            ref int argPntY,
            ref int argPnt1X,
            ref int argPnt1Y
        );

        void GetState_RotationCenter(
            ref int argPntX,
            ref int argPntY
        );

        /// <summary>
        /// The text arrives as an in-only BSTR and is freed after the call.
        /// </summary>
        void FromString(
            [In, MarshalAs(UnmanagedType.BStr)] string argStr
        );

        void UpdateDynamicDrawPrimitives();

        void MoveByPlaceHolder();

        void UpdateBoundingRect();

        /// <summary>
        /// GetState_Valid here and GetProperty_Valid with its setter further down are separate
        /// slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Valid();

        void SetState_Alignment(
            [In] RT_PCB.TSmartUnionAlignmentType argValue
        );

        int GetState_MaxHeight();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAccessible(RT_PCB.TEditingAction argAction);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClearAllowedFor(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRigid();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Owns(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );

        void RebuildAfterLoad();

        /// <summary>
        /// The flag comes first, then the callback. A managed callback reaches native code through
        /// a COM-callable wrapper, so native code calls back into managed code through it.
        /// </summary>
        void EnumObjects(
            [MarshalAs(UnmanagedType.I1)]
            bool argAddSmartUnions,
            [In, MarshalAs(UnmanagedType.Interface)]
            PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback
        );

        void DeleteObjectsFromUnion();

        void CollectObjectsToUnionFromBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowSelectPrimsInUnion();

        void ExplodeToPrimtives(
            [MarshalAs(UnmanagedType.I1)]
            bool argResetUnion);

        /// <summary>
        /// The two PlaceInSelection overloads differ only in argument type and each take a slot.
        /// RemoveFromSelection accepts only the group form.
        /// </summary>
        void PlaceInSelection(
            [In, MarshalAs(UnmanagedType.Interface)]
            TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup
        );

        void PlaceInSelection(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argSelectionGroup
        );

        void RemoveFromSelection(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argSelectionGroup
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveValidForUnion(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EditingHandlesEnabled();


        /// <summary>
        /// The seed primitive's setter comes here, and its getter, GetProperty_SeedPrimitive, comes
        /// further down.
        /// </summary>
        void SetSeedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Getters and setters alternate for StartX, StartY, EndX and EndY, each an int passed by
        /// value.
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
        void SetProperty_SettingsController([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_AccordionMakerSettings argValue);
        /// <summary>
        /// The bounding polygon and the central line are both polygonal-shape interfaces with
        /// getter and setter pairs. Their text forms come from the data getters at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_BoundingPolygon();
        void SetProperty_BoundingPolygon([In, MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);
        int GetProperty_LeftSegmentInd();
        void SetProperty_LeftSegmentInd([In] int argValue);
        int GetProperty_RightSegmentInd();
        void SetProperty_RightSegmentInd([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Editing();
        void SetProperty_Editing([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Segments to tune can be set as a whole container here, or worked on through
        /// SegmentsToTuneCount, GetSegmentToTune, SegmentsToTuneAt, SegmentsToTuneClear and
        /// AddToSegmentsToTune further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation
        GetProperty_SegmentsToTune();
        void SetProperty_SegmentsToTune([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The maker list crosses as a raw pointer, with no reference counting or freeing by the
        /// marshaller.
        /// </summary>
        IntPtr GetProperty_MakerList();
        void SetProperty_MakerList([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_SeedPrimitive();
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_CentralLine();
        void SetProperty_CentralLine([In, MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Valid();
        void SetProperty_Valid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Internal();
        void SetProperty_Internal([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Boardobj_intf.IBoardImplementation GetProperty_UnionBoard();
        void SetProperty_UnionBoard([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argValue);
        /// <summary>
        /// Read-only. The type name is unqualified, so it resolves from this namespace or the
        /// global one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAbstractTunableSegmentListImplementation GetProperty_TunableSegmentList();
        void UpdateDrivenPrimitive();
        int GetConnecitonLength();
        int GetEstimatedLength();
        /// <summary>
        /// The gauge is a raw pointer passed with two int coordinates.
        /// </summary>
        void UpdateGauge([In] IntPtr argGauge, int argX, int argY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStatusString();
        void PrepareTracks([MarshalAs(UnmanagedType.I1)] bool argRecalcTargetLength);
        void CommitTracksChange();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBoundingPolygonValid();
        void CancelTracksChange();
        void RebuildSourceNet();
        /// <summary>
        /// Begin takes a primitive and returns a one-byte result; End takes a one-byte rebuild
        /// flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BeginApplyNewParamsFromPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void EndApplyNewParamsFromPrimitive([MarshalAs(UnmanagedType.I1)] bool argNeedsToRebuild);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateNetByPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateLayerByPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ViewManager_UpdateNetLengthsByNet();
        /// <summary>
        /// The old net comes first and the new net second. Both have the same type, so swapped
        /// arguments still compile.
        /// </summary>
        void ExchangeNetInside([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argOldNet, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNewNet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAccordionValid();
        void SetActualMatchedLengthRuleField([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_MatchedNetLengthsConstraint argRule);
        void Rebuild();
        [return: MarshalAs(UnmanagedType.I1)]
        bool RebuildAfterSettingChanged();
        int SegmentsToTuneCount();
        /// <summary>
        /// The four ints are out: the callee must write all of them, and managed callers need not
        /// initialize them, since no input values are sent.
        /// </summary>
        void GetSegmentToTune([In] int argIndex,
                              out int argx1, out int argy1, out int argx2, out int argy2);
        /// <summary>
        /// Export_Track and Export_Arc take the list, the object, a prefix BSTR and a one-byte
        /// export-net flag, in that order.
        /// </summary>
        void Export_Track([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
                          [In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argP,
                          [In, MarshalAs(UnmanagedType.BStr)] string argPrefix,
                          [MarshalAs(UnmanagedType.I1)] bool argExportNet);
        void Export_Arc([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
                        [In, MarshalAs(UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argP,
                        [In, MarshalAs(UnmanagedType.BStr)] string argPrefix,
                        [MarshalAs(UnmanagedType.I1)] bool argExportNet);
        /// <summary>
        /// The out primitive is wrapped on return, and a null pointer written by the callee arrives
        /// as null. The one-byte return value is separate from it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_Track([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
                          [In, MarshalAs(UnmanagedType.BStr)] string argPrefix,
                          [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNet,
                          [MarshalAs(UnmanagedType.Interface)] out Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_Arc([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
                        [In, MarshalAs(UnmanagedType.BStr)] string argPrefix,
                        [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNet,
                        [MarshalAs(UnmanagedType.Interface)] out Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_Prim([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
                         [In, MarshalAs(UnmanagedType.BStr)] string argPrefix,
                         [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argNet,
                         [MarshalAs(UnmanagedType.Interface)] out Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void EnsureSettingsControllerCreated([MarshalAs(UnmanagedType.I1)] bool argIsDiffPair);
        /// <summary>
        /// The net name goes in as a BSTR after the primitive.
        /// </summary>
        void AddToPrimitiveToNetMap([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive,
                                    [In, MarshalAs(UnmanagedType.BStr)] string argNetName);
        /// <summary>
        /// The accordion list is exposed through count, indexed access, clear and add, with the
        /// index as a plain int.
        /// </summary>
        int AccordionListCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation AccordionListAt(int argIndex);
        void AccordionListClear();
        void AddToAccordionList([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation SegmentsToTuneAt(int argIndex);
        void SegmentsToTuneClear();
        void AddToSegmentsToTune([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Each item is handed to the callback interface passed in-only.
        /// </summary>
        void ProcessAccordionList([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemFuncMethod argProc);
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
        /// Current and resistance come back as doubles and have no setters here.
        /// </summary>
        double GetState_Current();
        double GetState_Resistance();
        /// <summary>
        /// Serialize returns a BSTR, and Deserialize takes one in-only. Both follow the ownership
        /// rules above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Serialize();
        void Deserialize([In, MarshalAs(UnmanagedType.BStr)] string argData);
        /// <summary>
        /// HashedState and the two data getters below return BSTRs under the same rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string HashedState();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CentralLineData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_BoundingPolygonData();
    }
}
