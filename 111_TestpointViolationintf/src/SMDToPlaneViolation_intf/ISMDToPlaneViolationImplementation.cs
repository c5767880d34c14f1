/*
 * Declares a COM interface through which managed code drives one native violation object. It
 * repeats the members of the eight interfaces it lists as bases, grouped in the order its regions
 * give, and ends with the members specific to this violation. Because the interface is
 * IUnknown-based, the order of declaration fixes each member's vtable slot. No method uses
 * PreserveSig, so each native function returns an HRESULT: a failing one is thrown as an
 * exception, and the C# return value travels back through a hidden trailing out pointer. Booleans
 * cross as single bytes, strings as BSTRs, objects as interface pointers and handles as untyped
 * IntPtr values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace SMDToPlaneViolation_intf
{
    /// <summary>
    /// ComVisible with InterfaceIsIUnknown gives a vtable of IUnknown's three methods followed by
    /// the members below, with no IDispatch late binding. The Guid attribute is the IID used when
    /// the runtime queries the native object for this interface. It has to match the IID that
    /// object answers to, or the cast to this interface fails.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A85EA4FF-D38F-531D-984A-B70D853B3794")]
    public interface ISMDToPlaneViolationImplementation
        : SMDNeckDownViolation_intf.ISMDNeckDownViolationImplementation,
          BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation,
          BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation,
          GenericViolation_intf.IViolationImplementation,
          AbstractViolation_intf.IAbstractViolationImplementation,
          Datalib0_intf.IPrimitiveImplementation,
          ContainedObject_intf.IContainedObjectImplementation,
          BaseImplementation_intf.IBaseImplementation
    {
        #pragma warning disable CS0108 // Hides inherited member - expected for interface hierarchy

        #region ISMDToPlaneViolationImplementation Members

        #region IBaseImplementation Members

        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The pointer is copied as a plain machine-sized value. The marshaler neither adds a
        /// reference to it nor releases it, so the value brings no lifetime of its own across the
        /// call.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// With UnmanagedType.Interface the object comes back as a COM interface pointer instead of
        /// the default VARIANT. The runtime wraps it in a runtime callable wrapper and reuses an
        /// existing wrapper when it has already seen the same native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// If a managed object is passed, it is exposed to native code through a COM callable
        /// wrapper. The native side can therefore keep calling it after this method returns.
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// A plain bool in a COM signature marshals as a two-byte VARIANT_BOOL with -1 for true.
        /// MarshalAs I1 narrows it to one byte holding 0 or 1, and that width has to agree with the
        /// native parameter. The same attribute appears on every boolean parameter and result
        /// below.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        #endregion

        #region IContainedObjectImplementation Members


        /// <summary>
        /// A null interface pointer from the native side arrives here as a null reference, so
        /// callers cannot assume a state object exists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The node travels as an untyped pointer. Managed code can store it and hand it back
        /// through the setter below, but it cannot inspect it, and nothing on this side checks it
        /// for zero.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// TCopyMode crosses as the integer value of the enum. This overload returns the
        /// contained-object view. Replicate_IPrimitiveImplementation further down returns the
        /// primitive view for the same mode argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target object is supplied by the caller and nothing is returned. The only sign of
        /// failure is the exception raised from the HRESULT.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// These state calls take no result back. The order in which the native object expects
        /// them, such as a push before its pop, is not enforced by this declaration.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each ref Int32 marshals as a pointer to a 32-bit integer, so the callee writes the
        /// corners straight into the caller's variables. C# requires those variables to be assigned
        /// before the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns the same kind of rectangle as one wrapper struct, copied back through the hidden
        /// return pointer instead of four separate integers.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads occupy two separate slots. C# picks one by its
        /// arguments, but the vtable position decides which native function runs, so the two
        /// declarations must keep their order.
        /// </summary>
        void InitAfterCreation();

        /// <summary>
        /// The data-model primitive is passed as an interface pointer. A null reference arrives on
        /// the native side as a null pointer.
        /// </summary>
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid is a blittable 16-byte struct, so it crosses the boundary unchanged in both
        /// this getter and the setter below.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);


        #endregion

        #region IPrimitiveImplementation Members


        /// <summary>
        /// The three mask setters take 16, 8 and 16 bits. The getters further down return the same
        /// widths, so a value read and written back keeps its size.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(UInt16 argMask);

        /// <summary>
        /// The memory index is a plain Int32 and no range check is made on this side. The flag
        /// comes back as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);


        /// <summary>
        /// Index and flag are separate arguments, so setting one memory slot needs only that slot's
        /// index.
        /// </summary>
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The two DanglingEnd getters come before their setters, and that grouping is part of the
        /// slot order.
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

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();


        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer kind map is exchanged as an interface reference rather than copied, so the
        /// setter below hands over the same object the caller holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// GetBitField1 has no State prefix, unlike the other two getters, but only the slot
        /// position matters to the native side. Renaming any method here breaks managed callers,
        /// not the binding.
        /// </summary>
        UInt16 GetBitField1();

        byte GetState_BitField2();
        UInt16 GetState_BitField3();

        /// <summary>
        /// The save index is a signed 32-bit value, and its setter further down takes the same
        /// type.
        /// </summary>
        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        /// <summary>
        /// The local unique ID is read-only through this interface, since no matching setter is
        /// declared.
        /// </summary>
        UInt32 GetState_LocalUniqueID();
        
        /// <summary>
        /// vIndex and vTag are 16-bit unsigned. Values above 65535 cannot be represented on either
        /// side of the call.
        /// </summary>
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        
        void SetState_IndexForSave([In] Int32 argValue);
        
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);

        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

                
        /// <summary>
        /// The Direct mask getters and setters take the same types as the plain ones declared after
        /// them, but each is a separate slot. Calling one never reaches the other on this side.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        Int32 GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        Int32 GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        
        /// <summary>
        /// The data-model primitive comes back as an interface reference that may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// The plain mask expansion accessors return and take Int32 amounts and TMaskExpansionMode
        /// values. Mode and amount are separate calls, so changing one does not pass the other.
        /// </summary>
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();



        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);

        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(Int32 argValue);

        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// One plain Enabled flag and six suffixed ones each have a getter here and a setter in the
        /// block below, declared in matching order.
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


        /// <summary>
        /// The seven setters follow the getters' order. Each takes a single one-byte flag.
        /// </summary>
        void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        #region OBJ_PCB5.pas

        /// <summary>
        /// DynamicDraw uses Get_/Set_ names instead of GetProperty_. Only the position in the
        /// vtable binds it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and frees the native buffer
        /// with the BSTR allocator, so the native side must allocate it that way. A null BSTR
        /// becomes a null string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// The string is copied into a fresh BSTR that is freed once the call returns. Native code
        /// has to copy it if it needs the value longer.
        /// </summary>
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The delay crosses as an eight-byte double, passed unchanged in both directions.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        /// <summary>
        /// This cavity query has no setter in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        #endregion

        #region OBJ_PAD5.pas

        /// <summary>
        /// The pad owner is another primitive interface and may come back null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// TObjectId returns as the integer value of the enum.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        #endregion

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The layer wrapper struct is passed by value without [In]. For a by-value parameter, [In]
        /// is already the default, so the two forms marshal the same way.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC colour is a raw 32-bit unsigned value. This interface applies no colour format
        /// to it.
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
        
        void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Paste mask percentages cross as doubles, while expansions elsewhere are Int32. Each form
        /// has its own getter and setter.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        
        void SetState_PasteMaskManualPercent([In] double argValue);
        
        /// <summary>
        /// IsModifying is an operational flag with its own setter. Nothing here ties it to the
        /// BeginModify and EndModify calls further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The selection memory flags come back as a single byte. The indexed getter above reads
        /// one memory at a time.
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
        /// The connective node is an untyped pointer. It is stored and returned as a number, with
        /// no lifetime management on this side.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        
        /// <summary>
        /// Preview colour and opacity are set one at a time here. SetState_Preview further down
        /// sets them together with the other preview values in one call.
        /// </summary>
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        
        /// <summary>
        /// Each group slot (vPolygon, vComponent, vCoordinate, vDimension, vLibComponent) exchanges
        /// an IGroupImplementation reference. A null reference passes through as a null pointer.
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
        
        
        /// <summary>
        /// The FFPGAPin value is carried as an untyped pointer, with no typing or checking on this
        /// side.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();
        
        
        void SetOperState_FFPGAPin(IntPtr argValue);
        
        
        /// <summary>
        /// SubPolyIndex here is a single Int32. The violation-specific GetSubPolyIndex1 and
        /// GetSubPolyIndex2 further down are separate slots.
        /// </summary>
        Int32 GetOperState_SubPolyIndex();
        
        void SetOperState_SubPolyIndex(Int32 argValue);
        
        /// <summary>
        /// The deletion, touch and creation timestamps are 32-bit unsigned values passed unchanged.
        /// Their meaning is set by the native side.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        
        UInt32 GetOperState_TouchTimestamp();
        
        void SetOperState_TouchTimestamp(UInt32 argValue);
        
        /// <summary>
        /// The violation container is exchanged as an interface reference, so changes made through
        /// it are visible to both sides.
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
        /// The three link getters are declared before their three setters. That grouping is part of
        /// the slot order and cannot be interleaved.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        /// <summary>
        /// The 3D data getter sits among the link getters, and moving it would shift the setters
        /// that follow.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        
        Int32 GetOperState_UnionIndex();
        
        void SetOperState_UnionIndex(Int32 argValue);
        
        UInt32 GetOperState_CreationTimestamp();
        
        void SetOperState_CreationTimestamp(UInt32 argValue);
        
        #endregion

        #region OBJ_KEEPOUT_ZONE5.pas

        /// <summary>
        /// The restriction set is passed by value in both directions, so the setter receives a copy
        /// of the caller's set.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        #endregion

        #region OBJ_INLINE_FUNCTIONS.pas

        /// <summary>
        /// The index is a plain Int32, and the result is stored as a one-byte flag.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two booleans come back: the I1 return through the hidden retval pointer and the one-byte
        /// out parameter, which has its own [Out] and I1 attributes. If the HRESULT fails, an
        /// exception is thrown and the out variable should not be read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1), Out] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        #endregion

        #region OBJ_FOR_INTERFACE_BASE5.pas

        /// <summary>
        /// Takes no arguments and returns nothing, so its effect is visible only through later
        /// state queries.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();

        #endregion


        /// <summary>
        /// The custom pad shape export and import both take the same parameter list interface. The
        /// caller keeps the list object and reads or fills it around the call.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
            );

        void Import_FromParameters_CustomPadShape(
            [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
            );


        void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        
        /// <summary>
        /// The modify calls take flags or an event pointer but return nothing. The native side
        /// defines the order among begin, end and cancel, and this declaration does not enforce it.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        
        /// <summary>
        /// The event data is an untyped pointer. Passing IntPtr.Zero hands the native side a null
        /// pointer, and nothing here checks it.
        /// </summary>
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// EndCancelModify takes two separate one-byte flags. Swapping the arguments compiles
        /// silently because both are bool.
        /// </summary>
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndModify([In] IntPtr argEventData);
        
        /// <summary>
        /// Same copy mode as Replicate above, but typed as a primitive. It has its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        void SetState_Default();
        /// <summary>
        /// The location is available as one point struct or as separate x and y Int32 values. Each
        /// form has its own getter and setter.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        Int32 Getstate_x();
        Int32 Getstate_y();
        
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);
        
        /// <summary>
        /// The hit coordinates are Int32 values passed by value, and the result is a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        
        /// <summary>
        /// The count comes back as a signed 32-bit integer through the hidden return pointer.
        /// </summary>
        Int32 ViolationCount();

        #region ICommon_I_PCB.pas

        /// <summary>
        /// Each rectangle variant writes its four corners through ref integers, like
        /// GetState_BoundingRectangle above, but sits in its own slot.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        /// <summary>
        /// Returns a flag together with the four ref corners for the given layer. The layer struct
        /// goes by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// The graphical interface argument is an object marshaled as an interface pointer, not as
        /// a VARIANT. The change scope returns as an enum value.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        
        /// <summary>
        /// The pre-process, execute and post-process parts of the user import are declared
        /// separately. Nothing here makes a caller use them in that order.
        /// </summary>
        void Import_FromUser_PreProcess();
        
        RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PostProcess();

        #endregion

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        #region Common_I_CUSTOM_PCB_INTERFACE.pas

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        /// <summary>
        /// No arguments and no result. Any failure surfaces only as an exception.
        /// </summary>
        void RepositionInSpatialTree();

        /// <summary>
        /// SetState_XSizeYSize returns a flag despite its Set prefix.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// The primary warehouse calls take no board, while the spatial pair below takes one as an
        /// interface argument.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates reference is passed by ref, so the native side receives a pointer to an
        /// interface pointer. It may replace the object, and the caller's variable is updated with
        /// whatever comes back, possibly null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The InRect variants also take the rectangle by value, alongside the same by-ref
        /// collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The query location goes in by value and the found point comes back through the two ref
        /// integers. The flag is returned as a one-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        /// <summary>
        /// This variant returns an anchor index instead of coordinates. AnchorIndexToCoord below
        /// maps such an index back to a point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);

        void HighLight();


        #endregion

        #region Common_I_PCB_4.pas

        void ConnectivelyInValidate();
        
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();

        /// <summary>
        /// The parameter list is read through an interface and the outcome is returned as a flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        /// <summary>
        /// Coordinates are Int32 by value. The rotation angles further down are doubles.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);

        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);

        void SetState_RotateBy(double argRotationAngle);
        
        /// <summary>
        /// The swap and mirror calls take an Int32 axis and a TMirrorOperation value, in that
        /// order.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();
        
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, double argRotationAngle);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        #endregion

        #region common_i.pas

        /// <summary>
        /// These descriptor and identifier strings are all BSTR results, freed by the marshaler
        /// after copying. A null BSTR becomes a null string.
        /// </summary>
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

        #endregion

        #region common_i3.pas

        /// <summary>
        /// Each parameter format version has an import and an export slot. All of them take the
        /// same list interface.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6
        (
            [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );

        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7
        (
            [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );

        /// <summary>
        /// RequiredParamterSpace keeps its spelling because C# callers bind to the name. It sits
        /// between the Version7 and Version3 pairs, so the slot order does not follow version
        /// numbers.
        /// </summary>
        Int32 RequiredParamterSpace();

        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Export_ToParameters_Version3 returns a flag, unlike the other exports, which return
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3
        (
            [In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );

        #endregion

        #region comon_I_PCB_2.pas

        /// <summary>
        /// The flag is one byte and the transformed primitive comes back as an interface reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        #endregion

        #region PrimUtils.pas

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        #endregion

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an Int32 amount for the given mask layer. HasMaskExpansion returns
        /// a flag for the same layer.
        /// </summary>
        Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// The container is passed in as an interface and is not replaced. The two flags follow it
        /// in fixed order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
                                 [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The calculated getters take no arguments and return Int32 values, a flag, or enum values
        /// such as TNetTopology and TPlaneConnectStyle.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();
        
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        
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
        
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        
        /// <summary>
        /// Converts a double percentage to an Int32 expansion for a layer. The next method goes the
        /// other way, from expansion to percentage. Neither formula is visible here.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);

        #region abstractprimitive.pas

        /// <summary>
        /// Each flag getter in this block pairs with a setter that takes one one-byte argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// SetSelectedBitField is a separate slot from SetProperty_Selected even though both take a
        /// single flag.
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

        #endregion

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

        #region comon_I_PCB_Interface2.pas

        /// <summary>
        /// The tenting, paste and test point flags each have a top and a bottom accessor in
        /// separate slots.
        /// </summary>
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


        /// <summary>
        /// IsGroup and IsSmartUnion have no setters here. IsKeepout has one.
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
        /// The required file format version is passed as the integer value of the enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        UInt32 GetHighLightColor();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        
        /// <summary>
        /// The board origin is returned as two separate Int32 calls, one for each axis.
        /// </summary>
        Int32 GetBoardOriginX();
        
        Int32 GetBoardOriginY();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        
        /// <summary>
        /// The handle calls take no arguments. HandleNeeded returns a flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// All eight preview arguments go by value in this order: a flag, a UInt32 colour, a float
        /// opacity, two Int32 values, then three floats. Swapping arguments of the same type
        /// compiles silently.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable,
                              UInt32 argColor,
                              float argOpacity,
                              Int32 argZ,
                              Int32 argHeight,
                              float argSX,
                              float argSY,
                              float argSZ);

        /// <summary>
        /// The net list container is passed in as an interface for the callee to use.
        /// </summary>
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// Compares against another primitive passed as an interface pointer and returns a one-byte
        /// result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        #endregion

        #region base_pcb_infc.pas

        /// <summary>
        /// Returns the forbidden layers as a layer set interface rather than a struct.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// Both layer replacement overloads take the map and board as interface pointers. The first
        /// also takes a single layer kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
                                        RT_PCB.TMechanicalLayerKind argKind,
                                        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
                                         [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// TryReplaceLayerByLayer returns nothing, unlike the two flag-returning variants before
        /// it.
        /// </summary>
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

        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        void NewSharedUnion();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        /// <summary>
        /// The procedure argument is an IProcPrimitive interface passed in and not replaced.
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        
        void HandleBeforeClear();
        
        void HandleClear();
        
        #endregion           

        /// <summary>
        /// The rule is itself a primitive interface. GetRuleKind returns its kind as an enum value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();

        /// <summary>
        /// The suffix keeps this highlight call apart from HighLight above. Each has its own slot.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
                                                        [In][MarshalAs(UnmanagedType.I1)] bool argMasking);

        void MakeViolationLayerCurrent();

        /// <summary>
        /// The set travels by reference, so native code reads it through a pointer to the caller's
        /// value. [In] marks it as input, with nothing meant to be copied back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

        void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The rule and the two primitives are interface pointers given in fixed order. Any of them
        /// passed as null reaches the native side as a null pointer.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
                                                        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                                                        [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
        /// GetState_Primitive2 further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        
        void SetPrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        /// <summary>
        /// The custom rectangle is a wrapper struct, read and written by value.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// The waiver flags are read-only here. The waived info object has its own getter and
        /// setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        UInt32 GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);

        /// <summary>
        /// The description setter is declared before its getter, so the slot order differs from
        /// most other pairs.
        /// </summary>
        void SetState_Description([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        /// <summary>
        /// Two sub-polygon indexes, each a separate Int32 with its own getter and setter.
        /// </summary>
        Int32 GetSubPolyIndex1();
        Int32 GetSubPolyIndex2();

        void SetSubPolyIndex1(Int32 argValue);
        void SetSubPolyIndex2(Int32 argValue);

        void Init_IViolationImplementation();

        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Takes the two primitives explicitly, unlike the parameterless overload above it.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams
            (
            [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1,
            [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();

        void DoHighlight();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void RemovePrimitiveFromViolation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        
        /// <summary>
        /// Compares against another violation passed as an IViolationImplementation pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

        /// <summary>
        /// ReplacePrimitive1 and ReplacePrimitive2 take one primitive each. AddInvolvedPrimitive
        /// below adds a primitive without naming a position.
        /// </summary>
        void ReplacePrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The bounding rectangle is a wrapper struct set and read by value, separate from the
        /// ref-integer GetState_BoundingRectangle variants.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// The circle radius is an Int32 and the location is a point struct. Each has its own
        /// setter.
        /// </summary>
        Int32 GetProperty_CircleRadius();
        
        RT_PCB.TCoordPointWrapper GetProperty_Location();

        void SetProperty_CircleRadius([In] Int32 argValue);

        void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);


        /// <summary>
        /// Beyond the rule and two primitives, the location point and the layer struct go by value.
        /// The native side receives copies of both.
        /// </summary>
        void InitAfterCreation_ISMDNeckDownViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule,
            [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1,
            [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2,
            RT_PCB.TCoordPointWrapper argViolLocation,
            RT_PCB.TV7_LayerWrapper argViolLayer);

        /// <summary>
        /// The text height is an Int32 and the text location is a point struct.
        /// </summary>
        Int32 GetProperty_TextHeight();
        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();

        /// <summary>
        /// The violation text comes back as a BSTR copied into a managed string. A null BSTR
        /// becomes a null string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();

        #endregion

        #pragma warning restore CS0108
    }
}
