/*
 * Declares the COM contract through which native and managed code drive a violation object that
 * holds a rule, up to two primitives, a layer and clearance drawing data, ending with an
 * initializer that takes a rule, two primitives and a layer. The interface derives from IUnknown
 * only, and .NET does not place members of the listed base interfaces in such an interface's
 * vtable, so every inherited member is declared again here and declaration order alone decides
 * each native slot. No member sets PreserveSig, so each native method returns an HRESULT, the
 * declared return value travels as a hidden last out parameter, and a failing HRESULT reaches
 * managed callers as an exception. Bool members cross as one byte and strings as BSTRs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime;
using RT_PCB;
using Datalib0_intf;
using ContainedObject_intf;
using AbstractContainer_intf;
using Coordinates_intf;
using AdditionalPrimitive3DInformation_intf;
using HighlightManager_intf;
using GenericViolation_intf;
using PointArray_intf;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;

namespace MaxMinHoleSizeViolation_intf
{
    #region Interfaces
    /// <summary>
    /// The GUID is the interface identifier native code asks for through QueryInterface; changing
    /// it stops existing native callers from obtaining the interface. Keeping it while editing the
    /// member list is just as harmful, because callers bind by slot. With InterfaceIsIUnknown there
    /// is no IDispatch, and the three IUnknown methods take slots 0 to 2, so the first member
    /// declared below sits in slot 3.
    /// </summary>
    [Guid("0ba24a72-3a66-5ffa-a03e-85bddc7ca5a3")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMaxMinHoleSizeViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        #region Implementation detail

        /// <summary>
        /// Slot 3, the first after QueryInterface, AddRef and Release. The wrapper is exchanged as
        /// an opaque IntPtr, which the marshaler neither reference-counts nor frees, so whoever
        /// holds the value must keep the native object alive for as long as the pointer is used.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// Slot 4. An IntPtr passes through unchanged, so IntPtr.Zero reaches the callee as a null
        /// pointer; any null check is left to the implementation rather than to marshaling.
        /// </summary>
        void SetNativeWrapper([In] IntPtr argValue);
        
        /// <summary>
        /// Unlike the native wrapper, the managed wrapper crosses as an interface pointer, so the
        /// runtime wraps it and manages its reference count; a managed caller receives an object it
        /// can cast to the interfaces that object supports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// Interface marshaling turns the object into an IUnknown pointer instead of the VARIANT
        /// used for object parameters by default, so the native side receives a plain COM
        /// reference.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// Slot 7. The flag is marshaled as one byte, 1 for true and 0 for false; without U1 the
        /// runtime would send a four-byte Win32 BOOL and the callee would read the wrong width.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.U1)] bool argDestroyNativeWrapper);


        
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        
        /// <summary>
        /// The quad-tree node is a raw pointer that neither marshaler tracks, so a value read here
        /// stays meaningful only while the native node it addresses exists.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        

        
        /// <summary>
        /// Replicate returns the contained-object interface, while
        /// Replicate_IPrimitiveImplementation further down takes the same TCopyMode and returns the
        /// primitive interface. C# does not allow overloads that differ only in return type, which
        /// is why the second needs its own name in this flattened interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// The target is passed as an interface pointer and nothing comes back, so a failed copy
        /// can surface only as an exception translated from the HRESULT.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushState takes a copy mode, PushSelfOnly and PopState take none; the modify methods
        /// further down carry flags named for pushing and popping state.
        /// </summary>
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref arguments are in/out: the caller supplies initialized Int32 variables and
        /// the callee may overwrite each one. The same four-argument pattern recurs in the other
        /// bounding-rectangle getters further down.
        /// </summary>
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        
        /// <summary>
        /// Returns the rectangle as a TCoordRectWrapper value instead of through ref arguments;
        /// this and the ref-based getter above occupy separate slots, so both must stay in place.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// These two overloads take consecutive slots, the parameterless one first. C# picks
        /// between them by arguments, but native callers see only the slot, so swapping the two
        /// lines swaps which method native code invokes.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();

        /// <summary>
        /// The owner board is exchanged as a primitive interface pointer, so the marshaler adds and
        /// releases references around the call.
        /// </summary>
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The Guid struct is 16 bytes and crosses by value in both directions, unlike the UniqueID
        /// accessors further down, which carry a BSTR string.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three setters take 16, 8 and 16 bits, matching the widths returned by GetBitField1,
        /// GetState_BitField2 and GetState_BitField3; the getters use different name prefixes, so
        /// look under GetState_ as well.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        /// <summary>
        /// The memory index is a plain Int32 with no range enforced by marshaling; getter and
        /// setter take the same index, so read back with the index that was written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.U1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        
        /// <summary>
        /// Both dangling-end getters are declared before both setters, so the slot order is get 1,
        /// get 2, set 1, set 2 rather than alternating pairs; keep that order when editing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_DanglingEnd1();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        
        /// <summary>
        /// WasInBoard has only a getter in this interface, while InBoard and SetInBoard appear
        /// further down as a separate pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_WasInBoard();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        
        /// <summary>
        /// The layer-kind map crosses as an interface pointer; the same map type is passed into
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        Int32 GetState_IndexForSave();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The unique ID is an unsigned 32-bit value, while vIndex and vTag below are UInt16, so
        /// values above 65535 cannot be expressed through those two setters; IndexForSave is a
        /// signed Int32.
        /// </summary>
        UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        /// <summary>
        /// The Direct accessors and the plain ones starting at GetState_PasteMaskExpansion use the
        /// same types. The plain setters lack [In], which changes nothing for by-value Int32 and
        /// enum parameters because they are in-only by default.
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
        /// Returns the data-model primitive interface, the same type accepted by InitAfterCreation,
        /// Init and the layer of initializers that take an IPCBDM_Primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(Int32 argValue);
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        
        /// <summary>
        /// Seven Enabled getters come first and seven matching setters follow in the same order:
        /// plain, Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_Direct();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vNet();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vPolygon();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vComponent();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vCoordinate();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        
        /// <summary>
        /// The marshaler converts the returned BSTR to a String and frees the native copy; for the
        /// setter it allocates a BSTR for the call and frees it afterwards, so neither side keeps
        /// the other's buffer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        /// <summary>
        /// The propagation delay is a Double, unlike the integer coordinate and expansion values
        /// elsewhere.
        /// </summary>
        Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] Double argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        
        TObjectId GetInstance_ObjectID();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.U1)] bool argValue);
        
        TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(TV7_LayerWrapper argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error color comes back as UInt32, the same type used by the preview, highlight
        /// and violation colors.
        /// </summary>
        UInt32 GetDRCErrorColor();
        TDRCState GetDRCState();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        /// <summary>
        /// Percentages are Double while manual expansions are Int32;
        /// GetState_MaskExpansionFromPercentageOnLayer and its inverse further down translate
        /// between the two forms for a given layer.
        /// </summary>
        Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] Double argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] Double argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.U1)] bool argValue);
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        
        /// <summary>
        /// The OperState accessors exchange connected primitives and groups as COM interface
        /// pointers, while the connective node and FFPGAPin are raw IntPtr values that are not
        /// reference-counted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        Single GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(Single argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// Deletion, touch and creation timestamps are unsigned 32-bit values with a maximum of
        /// 4294967295.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        
        /// <summary>
        /// The violations container crosses as an interface pointer, so the callee works on the
        /// same container object rather than on a marshaled copy of its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The VNext, VPrev and VTail getters come before the 3D-data getter, and their setters
        /// follow after it, so slot order interleaves them; only this declaration order matters to
        /// native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        /// <summary>
        /// The keepout restriction set is passed by value; InKeepoutRestriction further down takes
        /// the same type as its argument.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The setter takes the index and the result; the index is a plain Int32 checked only by
        /// the implementation.
        /// </summary>
        void ExpressionResults_Set([In] Int32 argExpressionIndex, [MarshalAs(UnmanagedType.U1)] bool argExpressionResult);
        
        /// <summary>
        /// Two one-byte booleans come back: the method's own result and the out argument. The out
        /// argument is written by the callee, so any value the caller placed in it beforehand is
        /// not read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ExpressionResults_Get([In] Int32 argExpressionIndex, [MarshalAs(UnmanagedType.U1)] out bool argExpressionResult);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify family takes one-byte flags. EndModify and CheckEndModify receive event data
        /// as a raw IntPtr passed through without marshaling, so the data it points to must stay
        /// valid for the whole call.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.U1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);
        void EndCancelModify([In, MarshalAs(UnmanagedType.U1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.U1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.U1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        
        /// <summary>
        /// Same argument as Replicate above; only the returned interface differs, which forces the
        /// distinct name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location is reachable both as a TCoordPointWrapper and as separate x and y Int32
        /// accessors. Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lower-case s, and C#
        /// names are case-sensitive, so they must be called exactly as spelled.
        /// </summary>
        TCoordPointWrapper GetState_Location();
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x([In] Int32 argx);
        void Setstate_y([In] Int32 argy);
        
        /// <summary>
        /// The hit point is passed as two Int32 values and the result returns as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        Int32 ViolationCount();
        /// <summary>
        /// Jumping, selection, children, painting and solder-mask variants all follow the same
        /// in/out pattern as GetState_BoundingRectangle, each in its own slot.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        
        /// <summary>
        /// The one-byte result and the four ref coordinates are separate channels; the layer
        /// travels by value ahead of them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share the same argument, an object sent as
        /// an IUnknown interface pointer, and the same TChangeScope result; PreProcess and
        /// PostProcess take no argument.
        /// </summary>
        TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsHidden();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        
        /// <summary>
        /// Although named as a setter, this member takes nothing and returns a one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        /// <summary>
        /// The spatial registration pair takes the board primitive, while the primary pair above
        /// takes no argument.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// Each Fill method takes the coordinates collection by ref, so the callee may hand back a
        /// different collection object than the one passed in; callers should use the variable's
        /// value after the call, not a copy taken before it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, TCoordRectWrapper argRect);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, TCoordRectWrapper argRect);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// The closest-point and anchor lookups take the query point by value and return the found
        /// values through ref Int32 arguments, with a one-byte result alongside.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Coordinates are Int32 and angles Double; SetState_RotateAroundXY combines the point pair
        /// of FreeRotate with the Double angle of SetState_RotateBy.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);
        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);
        void SetState_RotateBy(Double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror have identical signatures, an Int32 axis and a
        /// TMirrorOperation, so only the slot distinguishes them for native callers.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        void ResetIndex();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();
        /// <summary>
        /// The unversioned pair and versions 4, 6 and 7 are void import/export pairs. Version 3 is
        /// split: its import is declared after RequiredParamterSpace, and its export returns a
        /// one-byte result instead of void.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// The flag has no [In] attribute, which changes nothing for a by-value bool; the method
        /// returns a primitive interface, and RevertPadTransformation takes no argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.U1)] bool argAplyExtendData);
        void RevertPadTransformation();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// The expansion is computed per layer from the layer passed by value; HasMaskExpansion
        /// takes the same layer argument.
        /// </summary>
        Int32 MaskExpansion(TV7_LayerWrapper argMaskLayer);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasPasteMaskExpansion();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasSolderMaskExpansion();
        
        /// <summary>
        /// [In] on an interface pointer affects only the pointer: the callee still works on the
        /// caller's container object and can change its contents. The two flags cross as single
        /// bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.U1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.U1)] bool argTreatViasAsTracks);
        /// <summary>
        /// The container goes in as an interface pointer and the layer by value; nothing is
        /// returned, so any result can only be left in the container.
        /// </summary>
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters take no argument and have no matching setters in this interface.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
        Int32 GetState_Calculated_RoutingViaWidth();
        Int32 GetState_Calculated_ReliefConductorWidth();
        Int32 GetState_Calculated_ReliefEntries();
        Int32 GetState_Calculated_ReliefAirGap();
        Int32 GetState_Calculated_PasteMaskExpansion();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_Calculated_PasteMaskEnabled();
        Int32 GetState_Calculated_SolderMaskExpansion();
        Int32 GetState_Calculated_PowerPlaneClearance();
        Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// One conversion turns a Double percentage into an Int32 expansion and the other goes
        /// back, both for one layer. Because one side is an integer, a round trip need not return
        /// the starting percentage: many different Double values map to the same Int32.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, Double argMaskPercentage);
        Double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.U1)] bool argB);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take the same one-byte flag but are
        /// separate slots.
        /// </summary>
        void SetSelectedBitField([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool DisplayOnHiddenLayers();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.U1)] bool argB);
        
        /// <summary>
        /// From here most flags are a getter directly followed by a setter taking argB, unlike the
        /// Enabled block above, where all getters came first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        
        /// <summary>
        /// IsGroup has no setter here; IsSmartUnion and IsElectricalPrim further down are also
        /// getters only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsGroup();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsSmartUnion();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.U1)] bool argB);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsElectricalPrim();
        
        /// <summary>
        /// Saveability is asked for a specific file-format version passed by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        UInt32 GetHighLightColor();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();
        Int32 GetBoardOriginX();
        Int32 GetBoardOriginY();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool DrawUsingViolationColor();
        
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle take no arguments, so a handle's state can
        /// only be observed through GetState_Handle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The enable flag crosses as one byte, the color as UInt32 and the opacity as Single, the
        /// same types as the separate PreviewColor and PreviewOpacity accessors; Z and height are
        /// Int32 and the three scale factors are Single.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.U1)] bool argEnable, UInt32 argColor, Single argOpacity, Int32 argZ, Int32 argHeight, Single argSX, Single argSY, Single argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool HasOwnPropertiesDialog();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        
        /// <summary>
        /// The two kind-based replacements return a one-byte result and take the map before the
        /// board, while TryReplaceLayerByLayer returns nothing and takes the board first, so
        /// argument order differs between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool NeedsToProcessSharedUnion();
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        
        /// <summary>
        /// The rule is another primitive interface; GetRuleKind returns a TRuleKind by value, which
        /// IsForRuleKind further down also accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetRule();

        void SetRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule);
        TRuleKind GetRuleKind();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void DoCrossProbe();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// Three highlight entry points exist: HighLight with no argument, this suffixed one taking
        /// a highlight manager and a one-byte masking flag, and DoHighlight further down.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.U1)] bool argMasking);
        void MakeViolationLayerCurrent();
        
        /// <summary>
        /// The rule set is passed by reference, so the native side receives its address rather than
        /// a value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsForRuleKind(TRuleKind argRuleKind);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take
        /// one primitive interface and return nothing.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes the rule followed by two primitives; the clearance initializers below add points,
        /// a layer and a hole flag, and the hole-size initializer at the end adds only a layer.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
        
        /// <summary>
        /// Primitive 1 and 2 are reachable through these accessors, through GetState_Primitive1 and
        /// GetState_Primitive2, and through ReplacePrimitive1 and ReplacePrimitive2, each in a
        /// distinct slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive1();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle's getter and setter are separated by GetInvolvedPrims, which
        /// returns the involved primitives as a container interface.
        /// </summary>
        TCoordRectWrapper GetCustomRect();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([In] TCoordRectWrapper argValue);

        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetIsWaiveable();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetIsWaived();
        UInt32 GetViolationColor();
        
        /// <summary>
        /// Waiver details travel as an interface pointer; GetIsWaiveable and GetIsWaived report
        /// one-byte flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Description();
        /// <summary>
        /// These two sub-polygon indices are separate from GetOperState_SubPolyIndex above, which
        /// holds a single Int32.
        /// </summary>
        Int32 GetSubPolyIndex1();
        Int32 GetSubPolyIndex2();
        void SetSubPolyIndex1(Int32 argValue);
        void SetSubPolyIndex2(Int32 argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Takes the two primitives explicitly, unlike UpdateDisplayForAssociatedPrimitives, which
        /// takes none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsViolationUnary();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_SpecificDetailsString();
        void DoHighlight();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive1();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive2();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsValid();
        
        /// <summary>
        /// Comparison takes the violation interface rather than the primitive interface used by
        /// IsEqualTo.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] IViolationImplementation argViolation);
        void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// These clearance drawing members are separate slots from the earlier GetState_Location
        /// and Get_BoundingRectangle members, even where the types match.
        /// </summary>
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] TCoordRectWrapper argValue);
        Int32 GetProperty_CircleRadius();
        TCoordPointWrapper GetProperty_Location();

        void SetProperty_CircleRadius([In] Int32 argValue);

        void SetProperty_Location([In] TCoordPointWrapper argValue);
        /// <summary>
        /// The two overloads take consecutive slots; the second inserts an Int32 gap after the
        /// second primitive. Both end with two violation points, the violation layer and a one-byte
        /// flag whose value the hole-clearance accessors below expose.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, TCoordPointWrapper argViolPt1, TCoordPointWrapper argViolPt2, TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.U1)] bool argIsHoleClearanceViolation);
        void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, Int32 argGap, TCoordPointWrapper argViolPt1, TCoordPointWrapper argViolPt2, TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.U1)] bool argIsHoleClearanceViolation);
        
        /// <summary>
        /// Arrow lines come back as TCoordLine values, while the V lines come back as point-array
        /// interface pointers.
        /// </summary>
        TCoordLine GetProperty_1StArrowLine();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPointArray GetProperty_1StVLine();
        
        TCoordLine GetProperty_2NdArrowLine();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IPointArray GetProperty_2NdVLine();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_IsSameNet();
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_IsShort();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_ItemName1();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_ItemName2();
        TMatrixItemType GetProperty_ItemType1();
        TMatrixItemType GetProperty_ItemType2();
        Int32 GetProperty_RuleValue();
        Double GetProperty_TextAngle();
        TCoordPointWrapper GetProperty_TextLocation();
        
        /// <summary>
        /// ValueIsIntit's getter and setter are separated by several slots and must be called with
        /// that exact spelling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_ValueIsIntit();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_ViolationText();
        /// <summary>
        /// The hole-clearance setter sits ten slots before its getter; both use one-byte booleans.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_IsSameNet([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        void SetProperty_ItemName1([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_ItemName2([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_ItemType1([In] TMatrixItemType argValue);
        void SetProperty_ItemType2([In] TMatrixItemType argValue);
        void SetProperty_RuleValue([In] Int32 argValue);
        /// <summary>
        /// The two violation points set here are returned by GetProperty_ViolationPt1 and
        /// GetProperty_ViolationPt2 below, matching the point arguments of the clearance
        /// initializers.
        /// </summary>
        void SetProperty_ViolationPt1([In] TCoordPointWrapper argValue);
        void SetProperty_ViolationPt2([In] TCoordPointWrapper argValue);
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_IsHoleClearanceViolation();
        TCoordPointWrapper GetProperty_ViolationPt1();
        TCoordPointWrapper GetProperty_ViolationPt2();
        void SetProperty_ValueIsIntit([In, MarshalAs(UnmanagedType.U1)] bool argValue);
        Int32 GetProperty_Gap();
        Int32 GetProperty_TextHeight();
        /// <summary>
        /// The actual clearance is a Double, while the gap and rule value are Int32.
        /// </summary>
        Double GetState_ActualClearance();
        /// <summary>
        /// The last slot. Inserting any member above it shifts this initializer and every member
        /// after the insertion point, breaking native callers; new members belong after it.
        /// </summary>
        void InitAfterCreation_IMaxMinHoleSizeViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, TV7_LayerWrapper argLayer);

        #endregion // Implementation detail
    }
    #endregion
}
