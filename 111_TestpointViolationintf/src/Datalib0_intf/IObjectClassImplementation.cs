/*
 * Declares a COM-visible interface through which native or managed callers work with an
 * implementing object. It covers wrapper handles, geometry and rectangle queries, modify calls,
 * parameter import and export, many one-byte flags, and the member operations of a class. The
 * interface inherits four others, but a COM caller holding this interface pointer sees a vtable
 * with only the members written here. They follow the three IUnknown slots in declaration order,
 * so adding, removing or reordering a declaration changes the binary contract for every native
 * client. Without PreserveSig, each method crosses COM as an HRESULT-returning call, and its
 * managed return value becomes a trailing out pointer.
 */
using System;
using System.Runtime.InteropServices;
using IMechanicalLayerKindMap = RT_PCB.IMechanicalLayerKindMap;
using ILayersMap = RT_PCB.ILayersMap;
using IPCB_LayerSet = RT_PCB.IPCB_LayerSet;
using IPCB_SharedUnion = RT_PCB.IPCB_SharedUnion;
using TAdvPCBFileFormatVersion = RT_PCB.TAdvPCBFileFormatVersion;
using TChangeScope = RT_PCB.TChangeScope;
using TClassMemberKind = RT_PCB.TClassMemberKind;
using TCopyMode = RT_PCB.TCopyMode;
using TCoordPointWrapper = RT_PCB.TCoordPointWrapper;
using TCoordRectWrapper = RT_PCB.TCoordRectWrapper;
using TDRCState = RT_PCB.TDRCState;
using TKeepoutRestrictionsSet = RT_PCB.TKeepoutRestrictionsSet;
using TMaskExpansionMode = RT_PCB.TMaskExpansionMode;
using TMechanicalLayerKind = RT_PCB.TMechanicalLayerKind;
using TMirrorOperation = RT_PCB.TMirrorOperation;
using TNetTopology = RT_PCB.TNetTopology;
using TObjectId = RT_PCB.TObjectId;
using TPlaneConnectStyle = RT_PCB.TPlaneConnectStyle;
using TV7_LayerWrapper = RT_PCB.TV7_LayerWrapper;
using TViewableObjectID = RT_PCB.TViewableObjectID;
using IParameterList = RT_ParameterList.IParameterList;
using IPCBDM_GeometricPrimitive = PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive;
using IPCBDM_Primitive = PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive;
using IPCBDM_SafeStringList = PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using Coordinates_intf;


namespace Datalib0_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM, InterfaceIsIUnknown gives it a plain IUnknown
    /// vtable with no IDispatch slots so late-bound callers cannot reach members by name, and Guid
    /// fixes the IID. Changing the Guid makes QueryInterface with the old IID fail for native
    /// clients built against it. An exception thrown by a managed implementation reaches a native
    /// caller as a failure HRESULT instead of unwinding across the boundary.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9f8e1e89-a1c5-5b58-b4e8-fdf24049da23")]
    public interface IObjectClassImplementation : IObjectClassBaseImplementation, IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. A native
        /// pointer therefore passes through unchanged in width. SetNativeWrapper on the next slot
        /// takes a value of the same width, so the getter and setter can exchange one handle
        /// without truncation.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        /// <summary>
        /// UnmanagedType.Interface on System.Object marshals as a bare IUnknown pointer. Native
        /// code receives no typed interface and must QueryInterface the result for whatever it
        /// needs. SetManagedWrapper below accepts the same untyped shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 sends the flag as one byte, 0 for false and nonzero for true, instead
        /// of the two-byte VARIANT_BOOL that COM interop uses for bool by default. A native
        /// implementation must read it as a one-byte type. Every bool in this interface is marked
        /// the same way.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The result is typed as the contained-object base interface, not this one. A caller that
        /// needs the members declared here must QueryInterface the returned pointer, or cast it in
        /// managed code, before calling them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The value is untyped and pointer-sized. The signature carries no information about what
        /// it addresses, so the setter below accepts any nint and the interface itself validates
        /// nothing.
        /// </summary>
        nint GetProperty_vQuadTreeNode();

        /// <summary>
        /// [In] on a value passed by value changes nothing in marshalling, because the callee gets
        /// a copy either way. Declarations here that omit [In] on such parameters behave
        /// identically.
        /// </summary>
        void SetProperty_vQuadTreeNode([In] nint argValue);

        /// <summary>
        /// This overload returns the base contained-object interface.
        /// Replicate_IPrimitiveImplementation further down takes the same TCopyMode but returns
        /// IPrimitiveImplementation. The two are separate slots, so callers choose by the result
        /// type they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        /// <summary>
        /// argP is [In]: the interface pointer goes to the callee and no replacement is marshalled
        /// back. Any effect the call has on the target reaches the caller only through that
        /// object's own state.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

        void PushSelfOnly();

        void PushState(TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// Each coordinate travels as ref int, which is an int pointer in the native signature. C#
        /// requires the caller to assign all four before the call, and the callee writes results
        /// back in place. Get_BoundingRectangle on the next slot returns a TCoordRectWrapper by
        /// value instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads occupy two vtable slots in this order. Type-library
        /// export gives the later one a suffixed name, so native clients bind by slot position
        /// rather than by the overloaded name.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid is a 16-byte blittable struct, so it crosses the boundary by value as a
        /// native GUID with no conversion.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([In] System.Guid argGuid);

        /// <summary>
        /// The three bit-field setters take masks of 16, 8 and 16 bits, the same widths returned by
        /// GetBitField1, GetState_BitField2 and GetState_BitField3 further down. C# will not
        /// implicitly convert an int to these types, so callers must cast. For example,
        /// (ushort)0x1_0001 becomes 1.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// argMemoryIndex is a plain int whose signature states no range. Valid indexes depend on
        /// the implementation, and the bool result is the only output.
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

        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        uint GetState_LocalUniqueID();

        /// <summary>
        /// vIndex and vTag are 16-bit unsigned and hold 0 to 65535, while the local ID is 32-bit
        /// unsigned. An unchecked cast from a larger int wraps, so (ushort)65536 stores 0 and
        /// (ushort)65537 stores 1.
        /// </summary>
        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] ushort argValue);

        void SetState_vTag([In] ushort argValue);

        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Two parallel sets of mask accessors exist: the ...Direct ones here and the unsuffixed
        /// ones from GetState_PasteMaskExpansion down. Both use int for amounts and
        /// TMaskExpansionMode for modes. The slots are distinct, and a change to one set's
        /// declarations does not touch the other.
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
        IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// The unsuffixed mask getters are grouped ahead of their setters rather than interleaved.
        /// Slot positions follow this grouping, and a native vtable must list them in exactly this
        /// order.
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
        /// Seven Enabled getters follow, the plain one, the _Direct one and five suffixed ones, and
        /// the setters from SetProperty_Enabled list the same seven suffixes in the same order.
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
        /// For a BStr return, the callee allocates the BSTR, and the interop layer copies it into a
        /// managed string and then frees it. A null BSTR arrives as a null string. In the setter, a
        /// managed null string is sent as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// The pad owner, like the other owner and link references below, is typed only as
        /// IPrimitiveImplementation. The signature therefore accepts any implementation of that
        /// interface, including null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// TV7_LayerWrapper is passed by value in both directions here, as it is by every
        /// layer-taking method below. A change to that type's layout changes the native signature
        /// of each of them.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        uint GetDRCErrorColor();

        /// <summary>
        /// The DRC colour is a raw 32-bit unsigned value. The interface states no channel layout
        /// for it.
        /// </summary>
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

        /// <summary>
        /// Mask percentages are double while mask expansions are int.
        /// GetState_MaskExpansionFromPercentageOnLayer and
        /// GetState_MaskPercentageFromExpansionOnLayer further down each take one type plus a layer
        /// and return the other.
        /// </summary>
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
        /// The flags are one byte, so at most eight one-bit values fit in what the getter returns.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node and the FFPGA pin further down are held as untyped pointer-sized
        /// integers, not interface pointers. COM performs no reference counting on them.
        /// </summary>
        nint GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(nint argValue);

        /// <summary>
        /// The preview colour (uint) and opacity (float) use the same types as the argColor and
        /// argOpacity parameters of SetState_Preview further down.
        /// </summary>
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent accessors, with vNet
        /// further down, all exchange IGroupImplementation pointers. The getter and setter of each
        /// name sit in adjacent slots.
        /// </summary>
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

        nint GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(nint argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The deletion, touch and creation timestamps are 32-bit unsigned and hold 0 to
        /// 4294967295. An unchecked cast of a negative int wraps, for example (uint)(-1) gives
        /// 4294967295.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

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
        /// The three V link getters are declared together, and their three setters follow the 3D
        /// data getter. Slot order therefore does not alternate getter and setter for these.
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

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// ExpressionResults_Get returns a bool and also writes argExpressionResult through an out
        /// parameter. A managed implementation must assign the out value on every return path, so
        /// the caller always receives a defined byte.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify calls carry their choices as one-byte bools and an nint event handle. Each
        /// Check variant below has the same parameter list as its plain counterpart: push flag, pop
        /// flag, finish-and-pop pair, or event data.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// argEventData is an opaque pointer-sized value. The interface imposes no type on it, and
        /// a null (zero) value is accepted by the signature.
        /// </summary>
        void EndModify([In] nint argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] nint argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location is exposed twice, once as a TCoordPointWrapper and once as separate int x and y
        /// accessors. Callers can update one axis through Setstate_x or Setstate_y without building
        /// a wrapper.
        /// </summary>
        TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// The rectangle variants share the four ref int shape of GetState_BoundingRectangle. Only
        /// the OnLayer form returns a bool, alongside the coordinates it writes back.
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
        /// argGraphicalInterface is an untyped IUnknown pointer. Import_FromUser_Execute has the
        /// identical signature and return type, and sits between the parameterless PreProcess and
        /// PostProcess calls.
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

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The collection is passed by ref without [In], so the pointer is marshalled both ways.
        /// The callee may replace the caller's reference with a different object. The caller's
        /// variable must be assigned before the call, and null is an allowed value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// These closest-point queries report results through ref ints and signal success with the
        /// bool return. A caller should read the written coordinates or index only as far as that
        /// return allows.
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
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Moves and free rotation take int coordinates. Rotations take the angle as a double, and
        /// the swap and mirror calls take an int axis plus a TMirrorOperation.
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
        /// Among the Export_ToParameters methods, only the Version3 export returns a bool. The
        /// others and every Import_FromParameters variant return nothing, so a caller can detect
        /// failure on the other paths only through an HRESULT exception.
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
        /// RequiredParamterSpace is spelled this way in the contract. Renaming it changes the
        /// exported member name but not its slot.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// The bool parameter is passed as one byte, and the call returns an
        /// IPrimitiveImplementation. RevertPadTransformation on the next slot takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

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
        /// The container is [In], so the reference itself never comes back. Any output besides the
        /// bool return must be placed into the container object the caller supplies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated queries return int amounts, except Topology and PowerPlaneConnectStyle,
        /// which return enums, and PasteMaskEnabled, which returns a one-byte bool.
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

        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take a single one-byte bool and occupy
        /// adjacent slots.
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
        /// DRCError's setter is named SetRealTimeDRCError rather than SetDRCError. Code searching
        /// for a setter by prefixing Set to a getter's name will not find it.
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
        /// IsGroup, IsSmartUnion, IsElectricalPrim and DisplayOnHiddenLayers have no Set
        /// counterpart in this interface, so they can only be read through it.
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
        /// IsSaveable takes the target file format version by value as a TAdvPCBFileFormatVersion
        /// and answers with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as IGroupImplementation, but the
        /// differential pair comes back as IPrimitiveImplementation. A caller must QueryInterface
        /// the latter for any group members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The origin is returned as two separate int calls. A reader that needs both values makes
        /// two crossings.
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
        /// All eight arguments are positional across COM. argSX, argSY and argSZ are all float, and
        /// argZ and argHeight are both int, so swapping arguments of the same type compiles without
        /// warning.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();

        TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board last
        /// and return a bool. TryReplaceLayerByLayer takes the board first, then an ILayersMap, and
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        /// <summary>
        /// The keepout set is passed by value as a TKeepoutRestrictionsSet, the same type the
        /// KeepoutRestrictions accessors exchange.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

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

        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// The two base-class initialisers are overloads, one parameterless and one taking a
        /// TClassMemberKind. As with InitAfterCreation, they are separate slots in this order.
        /// </summary>
        void InitAfterCreation_IObjectClassBaseImplementation();

        void InitAfterCreation_IObjectClassBaseImplementation(TClassMemberKind argKind);

        TClassMemberKind GetProperty_MemberKind();

        void SetProperty_MemberKind([In] TClassMemberKind argValue);

        /// <summary>
        /// Name has a getter and a BStr setter, while DisplayName has only a getter here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_DisplayName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SuperClass();

        void SetProperty_SuperClass([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SchAutoGeneratedClass();

        /// <summary>
        /// This setter omits [In] on its by-value bool, unlike most setters above. For a value
        /// parameter that makes no marshalling difference.
        /// </summary>
        void SetProperty_SchAutoGeneratedClass([MarshalAs(UnmanagedType.I1)] bool argAutoGenerated);

        int GetProperty_MembersCount();

        /// <summary>
        /// Members can be added or removed by a BStr name or by an IPrimitiveImplementation
        /// pointer. RemoveAllMembers takes no arguments.
        /// </summary>
        void AddMemberByName([In, MarshalAs(UnmanagedType.BStr)] string argName);

        void RemoveMemberByName([In, MarshalAs(UnmanagedType.BStr)] string argName);

        void AddMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        void RemoveMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        void RemoveAllMembers();

        /// <summary>
        /// The three IsMember overloads take a string, a primitive, or a primitive plus an
        /// IPredicateFunction. They occupy three distinct slots in that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.BStr)] string argS);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP, [In, MarshalAs(UnmanagedType.Interface)] IPredicateFunction argPredicateToCheck);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClusterMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// Layer membership is keyed by TV7_LayerWrapper passed by value, separately from the
        /// primitive and name forms above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerMember(TV7_LayerWrapper argL);

        void AddLayerMember(TV7_LayerWrapper argL);

        void RemoveLayerMember(TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidObjectKind([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// AreAllMembers takes a container and a one-byte flag whose parameter name,
        /// argnExactMatch, is part of the exported signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreAllMembers([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPrimitives, [MarshalAs(UnmanagedType.I1)] bool argnExactMatch);

        /// <summary>
        /// The three AddMemberPrimitivesToContainer overloads differ in target type
        /// (IGroupImplementation or IContainerImplementation) and predicate type. Each target is
        /// [In], so results can reach the caller only through the supplied object.
        /// </summary>
        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In, MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure argPredicateToCheck);

        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPrimsList, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In, MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure2 argPredicateToCheck);

        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPrimsList, [In, MarshalAs(UnmanagedType.Interface)] IPredicateFunction argFilterFunc);

        /// <summary>
        /// Layer-filtered members come back as an enumerable interface pointer rather than through
        /// a caller-supplied container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayers);

        /// <summary>
        /// The member list is returned as an IPCBDM_SafeStringList interface pointer, not as a
        /// BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeStringList MembersAsList();
    }
}
