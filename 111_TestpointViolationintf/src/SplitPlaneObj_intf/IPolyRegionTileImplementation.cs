/*
 * Declares a COM-visible interface that exposes a poly-region tile object through an
 * IUnknown-based vtable. It derives from IPolyRegionImplementation and re-declares the inherited
 * members it lists with new, which places them in this interface's own vtable. After those members
 * it adds three tri-strip cache operations that take a directory path, and a tile-bounds
 * initializer, getter and setter. MarshalAs attributes fix bools at one byte, strings as BSTR, and
 * object or interface values as COM interface pointers, so the managed signatures line up with the
 * native ones slot by slot. Callers and implementers depend on the declaration order and the IID,
 * not only on member names.
 */
namespace SplitPlaneObj_intf
{
    using PCBDataModel.Interfaces.GeometricPrimitive;
    using PCBDataModel.Interfaces.Primitive;
    using PCBDataModel.Interfaces.PolyRegion;
    using PolygonClipper_intf;
    using RT_PCB;
    using RT_ParameterList;
    using System;
    using System.Runtime.InteropServices;
    using Coordinates_intf;
    using Datalib0_intf;
    using AdditionalPrimitive3DInformation_intf;
    using PolyRegionObj_intf;

    #region IPolyRegionTileImplementation

    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it a vtable that starts
    /// with the three IUnknown slots and has no IDispatch slots. The Guid is the IID that
    /// QueryInterface matches: once it changes, a request for the old IID no longer finds this
    /// interface, so both sides must change together.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("239fb362-caf9-51f9-be6c-b7e79c227f5d")]
    public interface IPolyRegionTileImplementation : PolyRegionObj_intf.IPolyRegionImplementation
    {
        /// <summary>
        /// Each member takes the next vtable slot in declaration order, counting from slot 3 after
        /// QueryInterface, AddRef and Release, so GetOrCreateNativeWrapper is slot 3 and
        /// SetNativeWrapper slot 4. Inserting, deleting or moving any declaration shifts every
        /// later slot and breaks code built against the current layout. IntPtr crosses as a raw
        /// pointer-sized integer, and interop neither reference-counts nor frees what it points to.
        /// </summary>
        new IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// No member carries PreserveSig, so each crosses COM as a method returning HRESULT, and a
        /// non-void managed return becomes a trailing out-retval parameter. A managed exception
        /// thrown in an implementation reaches native callers as a failing HRESULT. A failing
        /// HRESULT from a native implementation surfaces in managed callers as an exception.
        /// </summary>
        new void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// UnmanagedType.Interface on an object marshals the same way as UnmanagedType.IUnknown:
        /// the value travels as an IUnknown pointer. On the managed side, a native object is
        /// wrapped in a runtime callable wrapper, while a managed object comes back as itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] on this by-value interface argument keeps marshaling one-way, so nothing is copied
        /// back to the caller. The getter above uses the same IUnknown representation, so values
        /// pass identically in both directions.
        /// </summary>
        new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] [In] object argValue);
        /// <summary>
        /// UnmanagedType.U1 makes the bool a single byte, 0 for false and 1 for true. Without it, a
        /// bool parameter on a COM interface defaults to a two-byte VARIANT_BOOL, where true is -1,
        /// so the two sides would disagree on both size and value.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.U1)] [In] bool argDestroyNativeWrapper);
        /// <summary>
        /// A return typed as a specific interface carries no MarshalAs, and by default it is
        /// marshaled as a pointer to that interface.
        /// </summary>
        new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        new IntPtr GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// TCopyMode is passed by value with no MarshalAs, so its default marshaled form is part of
        /// the contract that both sides share. The same argument type reappears in PushState, and
        /// in Replicate_IPrimitiveImplementation further down.
        /// </summary>
        new ContainedObject_intf.IContainedObjectImplementation Replicate([In] TCopyMode argCopyMode);
        new void CopyTo([MarshalAs(UnmanagedType.Interface)] [In] ContainedObject_intf.IContainedObjectImplementation argP, [In] TCopyMode argCopyMode);
        new void PushSelfOnly();
        new void PushState([In] TCopyMode argCopyMode);
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// [In, Out] ref int sends the caller's four values in and copies the callee's values back
        /// after the call, in the order low X, low Y, high X, high Y. C# requires each variable to
        /// be definitely assigned before it is passed by ref, so callers must initialize all four
        /// first, for example to 0.
        /// </summary>
        new void GetState_BoundingRectangle([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
        new TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads occupy separate, consecutive slots, with the
        /// parameterless one first. Overloading exists only on the managed side; native code tells
        /// the two apart purely by slot position.
        /// </summary>
        new void InitAfterCreation();
        new void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] [In] IPCBDM_Primitive argDMPrimitive);
        new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a blittable 16-byte structure. It crosses as a GUID both as the return of
        /// GetGuid and as the argument of SetGuid.
        /// </summary>
        new Guid GetGuid();
        new void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three masks differ in width, 16, 8 and 16 bits, matching the ushort, byte and ushort
        /// returned by GetBitField1, GetState_BitField2 and GetState_BitField3. A wider value needs
        /// an explicit cast, and in an unchecked context C# drops the high bits, so 0x1FF cast to
        /// byte becomes 0xFF.
        /// </summary>
        new void SetBitField1([In] ushort argMask);
        new void SetBitField2([In] byte argMask);
        new void SetBitField3([In] ushort argMask);
        /// <summary>
        /// I1 on a bool return makes it one byte on the native side, and any nonzero byte reads
        /// back as true. The selection-memory flag is addressed by a plain int, so the declaration
        /// itself sets no range on the index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory([In] int argMemoryIndex);
        new void SetProperty_InSelectionMemory([In] int argMemoryIndex, [MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();
        new void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd2();
        new void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        new void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();
        new void SetProperty_InBackground([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        /// <summary>
        /// IMechanicalLayerKindMap passes as a COM interface pointer in both directions, through
        /// the same default interface marshaling used for the other interface-typed members.
        /// </summary>
        new IMechanicalLayerKindMap GetState_LayerKindMap();
        new void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface)] [In] IMechanicalLayerKindMap argValue);
        new ushort GetBitField1();
        new byte GetState_BitField2();
        new ushort GetState_BitField3();
        /// <summary>
        /// The widths below matter to callers. IndexForSave is a signed 32-bit int. vIndex and vTag
        /// are unsigned 16-bit values, limited to 0 through 65535. LocalUniqueID is an unsigned
        /// 32-bit value, and this interface gives it a getter only.
        /// </summary>
        new int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InDRCCheck();
        new uint GetState_LocalUniqueID();
        new ushort GetState_vIndex();
        new ushort GetState_vTag();
        new void SetState_IndexForSave([In] int argValue);
        new void SetState_vIndex([In] ushort argValue);
        new void SetState_vTag([In] ushort argValue);
        new void SetState_InDRCCheck([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        /// <summary>
        /// Each mask setting appears twice: once as a Direct getter and setter pair whose argument
        /// has [In], and once as a plain pair further down whose argument has none. A by-value
        /// parameter is in-only by default, so declaring the plain setters without [In] does not
        /// change how they marshal.
        /// </summary>
        new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        new int GetState_PasteMaskManualExpansionDirect();
        new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        new int GetState_SolderMaskManualExpansionDirect();
        new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        /// <summary>
        /// The IPCBDM_Primitive returned here is the same interface type that InitAfterCreation and
        /// Init take as their argument.
        /// </summary>
        new IPCBDM_Primitive GetProperty_DMPrimitive();
        new int GetState_PasteMaskExpansion();
        new int GetState_PasteMaskManualExpansion();
        new TMaskExpansionMode GetState_PasteMaskExpansionMode();
        new int GetState_SolderMaskExpansion();
        new int GetState_SolderMaskManualExpansion();
        new TMaskExpansionMode GetState_SolderMaskExpansionMode();
        new void SetState_PasteMaskExpansion(int argValue);
        new void SetState_PasteMaskManualExpansion(int argValue);
        new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        new void SetState_SolderMaskExpansion(int argValue);
        new void SetState_SolderMaskManualExpansion(int argValue);
        new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// Enabled has seven getters and seven setters: one plain, one Direct and five with a
        /// v-suffix, each using a one-byte bool. All seven getters come before all seven setters,
        /// so their slots are grouped by direction, not by suffix.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vDimension();
        new void SetProperty_Enabled([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        new void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        new void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        new void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        new void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        new void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        new void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DynamicDraw();
        new void Set_DynamicDraw([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        /// <summary>
        /// A string return without MarshalAs is marshaled as a BSTR by default, and the marshaler
        /// converts and frees it. The matching setter spells out BStr explicitly, so both
        /// directions use the same length-prefixed wide string.
        /// </summary>
        new String GetProperty_UniqueID();
        new void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr)] [In] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DrawAsPreview();
        new void Set_DrawAsPreview([MarshalAs(UnmanagedType.U1)] [In] bool argValue);
        /// <summary>
        /// PropagationDelay crosses as an 8-byte double in both directions.
        /// </summary>
        new double GetState_PropagationDelay();
        new void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsEmbeddedComponentCavity();
        new IPrimitiveImplementation GetState_PadOwner();
        new void SetState_PadOwner([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argValue);
        new TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetQueuedForRedraw();
        /// <summary>
        /// SetQueuedForRedraw has no [In], but like other by-value parameters its value only
        /// travels into the call. U1 still keeps it at one byte.
        /// </summary>
        new void SetQueuedForRedraw([MarshalAs(UnmanagedType.U1)] bool argValue);
        new TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsModified();
        /// <summary>
        /// The DRC error color is a 32-bit unsigned value passed through as it is; the signature
        /// says nothing about how its bits divide into channels.
        /// </summary>
        new uint GetDRCErrorColor();
        new TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskEnabled();
        new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualEnabled();
        new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskUsePercent();
        /// <summary>
        /// I1 here and U1 on most other bool arguments both produce one byte. False and true map to
        /// the same bytes, 0 and 1, under both, so mixing them does not change what native code
        /// receives.
        /// </summary>
        new void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
        new double GetState_PasteMaskPercent();
        new void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualUsePercent();
        new void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
        new double GetState_PasteMaskManualPercent();
        new void SetState_PasteMaskManualPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetOperState_IsModifying();
        new void SetOperState_IsModifying([MarshalAs(UnmanagedType.U1)] bool argValue);
        new byte GetOperState_SelectionMemoryFlags();
        new void SetOperState_SelectionMemoryFlags(byte argValue);
        new IPrimitiveImplementation GetOperState_BackConnectedPrim();
        new void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argValue);
        new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        new void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode and FFPGAPin are IntPtr values, so the interface only stores and returns
        /// the pointer. Marshaling neither owns nor validates what they point to.
        /// </summary>
        new IntPtr GetOperState_ConnectiveNode();
        new void SetOperState_ConnectiveNode(IntPtr argValue);
        new uint GetOperState_PreviewColor();
        new void SetOperState_PreviewColor(uint argValue);
        /// <summary>
        /// PreviewOpacity crosses as a 4-byte float, unlike the 8-byte doubles used for delay and
        /// angles. SetState_Preview takes a uint color and a float opacity of these same types in a
        /// single call.
        /// </summary>
        new float GetOperState_PreviewOpacity();
        new void SetOperState_PreviewOpacity(float argValue);
        new IGroupImplementation GetOperState_vPolygon();
        new void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface)] [In] IGroupImplementation argValue);
        new IGroupImplementation GetOperState_vComponent();
        new void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface)] [In] IGroupImplementation argValue);
        new IGroupImplementation GetOperState_vCoordinate();
        new void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface)] [In] IGroupImplementation argValue);
        new IGroupImplementation GetOperState_vDimension();
        new void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface)] [In] IGroupImplementation argValue);
        new IGroupImplementation GetOperState_vLibComponent();
        new void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface)] [In] IGroupImplementation argValue);
        new IntPtr GetOperState_FFPGAPin();
        new void SetOperState_FFPGAPin(IntPtr argValue);
        new int GetOperState_SubPolyIndex();
        new void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values from 0 to
        /// 4,294,967,295. The creation pair is declared apart from the other two, after the VNext,
        /// VPrev and VTail members.
        /// </summary>
        new uint GetOperState_DeletionTimestamp();
        new void SetOperState_DeletionTimestamp(uint argValue);
        new uint GetOperState_TouchTimestamp();
        new void SetOperState_TouchTimestamp(uint argValue);
        new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        new void SetOperState_Violations([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argValue);
        new IPCB_SharedUnion GetOperState_vSharedUnion();
        new void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface)] [In] IPCB_SharedUnion argValue);
        new IPrimitiveImplementation GetOperState_SharedUnionOwner();
        new void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters are declared before the 3D-data getter, and their
        /// setters after it, so these slots are not laid out as getter-setter pairs.
        /// Implementations must follow this exact order.
        /// </summary>
        new IPrimitiveImplementation GetProperty_VNext();
        new IPrimitiveImplementation GetProperty_VPrev();
        new IPrimitiveImplementation GetProperty_VTail();
        new I3DDataImplementation GetProperty_3DData();
        new void SetProperty_VNext([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argValue);
        new void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argValue);
        new void SetProperty_VTail([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argValue);
        new IGroupImplementation GetOperState_vNet();
        new void SetOperState_vNet([MarshalAs(UnmanagedType.Interface)] [In] IGroupImplementation argValue);
        new int GetOperState_UnionIndex();
        new void SetOperState_UnionIndex(int argValue);
        new uint GetOperState_CreationTimestamp();
        new void SetOperState_CreationTimestamp(uint argValue);
        new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set and ExpressionResults_Get address results by the same int index.
        /// Get returns one bool and hands back a second one through out. With out, nothing is sent
        /// in and the callee's byte is copied back, and the two bools are independent one-byte
        /// values.
        /// </summary>
        new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Clear();
        new void SwapLayerPairsForCustomMaskLayers();
        new void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Init([MarshalAs(UnmanagedType.Interface)] [In] IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify calls come in Begin, End, Cancel and combined End-or-Cancel forms, and each
        /// also appears with a Check prefix. Every bool flag among them is one byte. EndModify and
        /// CheckEndModify take their event data as an IntPtr, so the memory it points to must stay
        /// valid for the whole call, because marshaling neither copies nor frees it.
        /// </summary>
        new void BeginModify([MarshalAs(UnmanagedType.U1)] [In] bool argDoPushState);
        new void EndModify([In] IntPtr argEventData);
        new void CancelModify([MarshalAs(UnmanagedType.U1)] [In] bool argDoPopState);
        new void EndCancelModify([MarshalAs(UnmanagedType.U1)] [In] bool argDoFinishModify, [MarshalAs(UnmanagedType.U1)] [In] bool argDoPopState);
        new void CheckBeginModify([MarshalAs(UnmanagedType.U1)] [In] bool argDoPushState);
        new void CheckCancelModify([MarshalAs(UnmanagedType.U1)] [In] bool argDoPopState);
        new void CheckEndOrCancelModify([MarshalAs(UnmanagedType.U1)] [In] bool argIsFinishModify, [MarshalAs(UnmanagedType.U1)] [In] bool argDoPopState);
        new void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// C# cannot overload on return type alone. This Replicate takes the same TCopyMode as the
        /// one that returns IContainedObjectImplementation, so it needs a distinct name in order to
        /// return IPrimitiveImplementation.
        /// </summary>
        new IPrimitiveImplementation Replicate_IPrimitiveImplementation([In] TCopyMode argCopyMode);
        new TViewableObjectID GetState_ViewableObjectID();
        new void SetState_Default();
        /// <summary>
        /// Location is available both as one TCoordPointWrapper and as separate int x and y
        /// accessors. The separate accessors let a caller read or update one coordinate without
        /// building a wrapper.
        /// </summary>
        new TCoordPointWrapper GetState_Location();
        new int Getstate_x();
        new int Getstate_y();
        new void SetState_Location([In] TCoordPointWrapper argLocation);
        new void Setstate_x([In] int argx);
        new void Setstate_y([In] int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_StrictHitTest([In] int argHitX, [In] int argHitY);
        new int ViolationCount();
        /// <summary>
        /// Every bounding-rectangle variant uses the same four [In, Out] ref ints as
        /// GetState_BoundingRectangle, in low X, low Y, high X, high Y order. Only the OnLayer form
        /// also takes a TV7_LayerWrapper first and returns a bool.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
        new void GetState_BoundingRectangleForSelection([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
        new void GetState_BoundingRectangleChildren([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
        new void GetState_BoundingRectangleForPainting([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
        new void GetState_BoundingRectangleWithSolderMask([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoundingRectangle_OnLayer([In] TV7_LayerWrapper argL, [In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
        new String GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute receive the graphical interface as an
        /// untyped object marshaled as IUnknown, so any COM object can be passed. An implementation
        /// must query that object for any specific interface it needs. Both methods return a
        /// TChangeScope.
        /// </summary>
        new TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface)] [In] object argGraphicalInterface);
        new void Import_FromUser_PreProcess();
        new TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface)] [In] object argGraphicalInterface);
        new void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsFreePrimitive();
        new void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_XSizeYSize();
        new void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRedundent();
        new void On_RegisterWithPrimaryWarehouse();
        new void On_CancelPrimaryWarehouseRegistration();
        new void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        new void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// A by-ref interface parameter with [In, Out] sends the caller's pointer and copies back
        /// whatever pointer the callee leaves. After the call, the variable may therefore refer to
        /// a different collection object, so callers should read the variable again rather than
        /// rely on an earlier copy of the reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] [In, Out] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] [In, Out] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] [In, Out] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] [In, Out] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] [In, Out] ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The query point arrives by value, and the answer comes back through the [In, Out] refs
        /// alongside a one-byte bool result. ClosestAnchor_Index hands back a single index, where
        /// ClosestHotSpot and ClosestAnchor_Coord hand back an X and Y pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestHotSpot([In] int argLocX, [In] int argLocY, [In, Out] ref int argHotSpotX, [In, Out] ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Coord([In] int argLocX, [In] int argLocY, [In, Out] ref int argAnchorX, [In, Out] ref int argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Index([In] int argLocX, [In] int argLocY, [In, Out] ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AnchorIndexToCoord([In] int argAnchorIndex, [In, Out] ref int argAnchorX, [In, Out] ref int argAnchorY);
        new void HighLight();
        new void ConnectivelyInValidate();
        new void HideNetConnects();
        new void ShowNetConnects();
        new void HideNetJumpers();
        new void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        /// <summary>
        /// Moves and rotations take int coordinates by value, and rotation angles as doubles.
        /// SetState_RotateAroundXY combines the two, with x and y first and the angle last, while
        /// FreeRotate takes only two ints.
        /// </summary>
        new void FreeRotate([In] int argx, [In] int argy);
        new void MoveByXY([In] int argx, [In] int argy);
        new void FastMoveByXY([In] int argx, [In] int argy);
        new void MoveToXY([In] int argx, [In] int argy);
        new void SetState_RotateBy([In] double argRotationAngle);
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror share one signature, an int axis and a
        /// TMirrorOperation, and differ only in name and slot.
        /// </summary>
        new void SetState_SwapToOtherSide([In] int argAxis, [In] TMirrorOperation argMirrorOperation);
        new void SetState_Mirror([In] int argAxis, [In] TMirrorOperation argMirrorOperation);
        new void SetState_SwapLayerPairs();
        new void SetState_RotateAroundXY([In] int argx, [In] int argy, [In] double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DragTest([In] int argPntX, [In] int argPntY);
        new string GetState_Identifier();
        new string GetState_DescriptorString();
        new string GetState_DetailString();
        new string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
        new void ResetIndex();
        new string GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come in general and version-specific forms, and all of them
        /// take the same IParameterList interface. Among them, only Export_ToParameters_Version3
        /// returns a bool, and the Version3 pair is declared after RequiredParamterSpace rather
        /// than beside the other versions.
        /// </summary>
        new void Import_FromParameters([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Export_ToParameters([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new int RequiredParamterSpace();
        new void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes a one-byte bool and returns an IPrimitiveImplementation
        /// pointer; RevertPadTransformation takes no arguments.
        /// </summary>
        new IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.U1)] bool argAplyExtendData);
        new void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRoom();
        new TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LockedUseOwner();
        new int MaskExpansion([In] TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasMaskExpansion([In] TV7_LayerWrapper argMaskLayer);
        new void NormalizeComponentRotation();
        new void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasSolderMaskExpansion();
        /// <summary>
        /// GetTouchingTracksArcs takes a container interface plus two one-byte flags and returns a
        /// bool. GetTouchedPadVia returns nothing and takes a container and a layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.U1)] [In] bool argIsLastState, [MarshalAs(UnmanagedType.U1)] [In] bool argTreatViasAsTracks);
        new void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, [In] TV7_LayerWrapper argLayer);
        new void SetState_Board([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argBoard);
        new int GetState_Calculated_RoutingMinWidth();
        new TNetTopology GetState_Calculated_Topology();
        new int GetState_Calculated_RoutingViaWidth();
        new int GetState_Calculated_ReliefConductorWidth();
        new int GetState_Calculated_ReliefEntries();
        new int GetState_Calculated_ReliefAirGap();
        new int GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Calculated_PasteMaskEnabled();
        new int GetState_Calculated_SolderMaskExpansion();
        new int GetState_Calculated_PowerPlaneClearance();
        new int GetState_Calculated_PowerPlaneReliefExpansion();
        new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two are declared as converses. One maps a layer and a double percentage to an int
        /// expansion, and the other maps a layer and an int expansion to a double percentage. A
        /// round trip can lose precision, since the int result cannot hold a fraction.
        /// </summary>
        new int GetState_MaskExpansionFromPercentageOnLayer([In] TV7_LayerWrapper argLayer, [In] double argMaskPercentage);
        new double GetState_MaskPercentageFromExpansionOnLayer([In] TV7_LayerWrapper argLayer, [In] int argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Selected();
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take a single one-byte bool, and their
        /// signatures alone do not distinguish them.
        /// </summary>
        new void SetProperty_Selected([MarshalAs(UnmanagedType.U1)] bool argB);
        new void SetSelectedBitField([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrimUsed();
        new void SetPrimUsed([MarshalAs(UnmanagedType.U1)] bool argB);
        /// <summary>
        /// DRCError is read through DRCError but written through SetRealTimeDRCError. Most flag
        /// accessors that follow pair a one-byte bool getter with a setter named Set plus the
        /// getter name. IsGroup, IsSmartUnion and IsElectricalPrim have only a getter here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DRCError();
        new void SetRealTimeDRCError([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag1();
        new void SetMiscFlag1([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag2();
        new void SetMiscFlag2([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag3();
        new void SetMiscFlag3([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool EnableDraw();
        new void SetEnableDraw([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Moveable();
        new void SetMoveable([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetUserRouted();
        new void SetUserRouted([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TearDrop();
        new void SetTearDrop([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting();
        new void SetIsTenting([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Top();
        new void SetIsTenting_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Bottom();
        new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Top();
        new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Bottom();
        new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Top();
        new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Bottom();
        new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Top();
        new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Bottom();
        new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsKeepout();
        new void SetIsKeepout([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AllowGlobalEdit();
        new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PolygonOutline();
        new void SetPolygonOutline([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TempLocked();
        new void SetTempLocked([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InBoard();
        new void SetInBoard([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygon();
        new void SetInPolygon([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InComponent();
        new void SetInComponent([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InNet();
        new void SetInNet([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InCoordinate();
        new void SetInCoordinate([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InDimension();
        new void SetInDimension([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygonUnshelving();
        new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.U1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsElectricalPrim();
        /// <summary>
        /// IsSaveable takes a TAdvPCBFileFormatVersion by value, so each call checks against the
        /// version the caller passes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable([In] TAdvPCBFileFormatVersion argRequiredVersion);
        new uint GetHighLightColor();
        new IGroupImplementation GetLogicalNet();
        new IGroupImplementation GetLogicalComponent();
        new IGroupImplementation GetLogicalPolygon();
        new IPrimitiveImplementation GetLogicalDifferentialPair();
        new int GetBoardOriginX();
        new int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HandleNeeded();
        new void CreateHandle();
        new void DestroyHandle();
        new void ResetUniqueIds();
        new void ResetGuids();
        /// <summary>
        /// SetState_Preview packs eight values into one call in a fixed order: a one-byte enable
        /// flag, a uint color, a float opacity, two ints, then three floats. Swapping two arguments
        /// of the same type, such as the int Z and height, compiles and marshals without error, so
        /// argument order must be checked by hand.
        /// </summary>
        new void SetState_Preview([MarshalAs(UnmanagedType.U1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        new void GatherConnectedNets([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNetList);
        new void SwapAssemblyTestPoint();
        new void SwapFabricationTestPoint();
        new void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqualTo([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasOwnPropertiesDialog();
        /// <summary>
        /// GetForbiddenLayers returns an IPCB_LayerSet interface pointer, while
        /// DefaultLayerForPlacement returns a TV7_LayerWrapper.
        /// </summary>
        new IPCB_LayerSet GetForbiddenLayers();
        new TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The layer-replacement methods take maps and the board as interface pointers. The two
        /// TryReplace methods that return a value report through a one-byte bool.
        /// TryReplaceLayerByLayer returns nothing and takes the board before the map, the reverse
        /// of the other two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface)] [In] IMechanicalLayerKindMap argLayerMap, [In] TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface)] [In] IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argBoard);
        new void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface)] [In] ILayersMap argLayerMap);
        new void SwitchOnManualExpansionMode([In] TV7_LayerWrapper argLayer);
        new IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InKeepoutRestriction([In] TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        new void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSplitPlaneRegion();
        new void SetKeepoutIfPrimOnKeepOutLayer();
        new string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsData3DDefined();
        new void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool NeedsToProcessSharedUnion();
        new void ExpandPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
        new void HandleBeforeClear();
        new void HandleClear();
        new void Import_KeepoutRestrictions([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Export_KeepoutRestrictions([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ConvertToKeepoutPrim();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ConvertKeepoutToPrim();
        new void SetKeepoutPrimDefaultValues([In] TKeepoutRestrictionsSet argRestrictions);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPrimitiveInKeepoutRestriction([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetState_DMPolyRegion returns an IPCBDM_PolyRegion interface. The four F-prefixed bounds
        /// that follow are plain ints, each with its getter and setter declared back to back.
        /// </summary>
        new IPCBDM_PolyRegion GetState_DMPolyRegion();
        new int GetProperty_FLowX();
        new void SetProperty_FLowX(int argValue);
        new int GetProperty_FLowY();
        new void SetProperty_FLowY(int argValue);
        new int GetProperty_FHighX();
        new void SetProperty_FHighX(int argValue);
        new int GetProperty_FHighY();
        new void SetProperty_FHighY(int argValue);
        /// <summary>
        /// The two tri-strip flags use I1 on their getters and U1 on their setters; both forms are
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_FTristripTreeValid();
        new void SetProperty_FTristripTreeValid([MarshalAs(UnmanagedType.U1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_FTristripDataMoved();
        new void SetProperty_FTristripDataMoved([MarshalAs(UnmanagedType.U1)] bool argValue);
        /// <summary>
        /// Holes are read by int index next to HoleCount, and true-arc holes likewise pair
        /// GetProperty_TrueArcHoleCount with GetProperty_TrueArcHoles. The index in both cases is a
        /// plain int.
        /// </summary>
        new int GetProperty_HoleCount();
        new IContour GetProperty_Holes(int argIndex);
        new IContour GetProperty_MainContour();
        new int GetProperty_ArcApproximation();
        /// <summary>
        /// Area is returned as a 64-bit long, which can hold products of int coordinates. For
        /// example, a 100,000 by 100,000 square gives 10,000,000,000, far beyond int's maximum of
        /// 2,147,483,647. GetTrisArea further down returns the same 64-bit type.
        /// </summary>
        new long GetProperty_Area();
        new PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_PolyShape();
        new IPolygon GetProperty_GeometricPolygon();
        new void SetProperty_GeometricPolygon([In] IPolygon argValue);
        new void SetProperty_ArcApproximation(int argArcAprox);
        /// <summary>
        /// The tri-strip is handed out as a raw IntPtr. GetProperty_IPoly and GetSelfIntersections
        /// return untyped objects marshaled as IUnknown, so callers must cast or query those
        /// objects themselves.
        /// </summary>
        new IntPtr GetProperty_Tristrip();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetProperty_IPoly();
        new int GetProperty_CavityHeight();
        new void SetProperty_CavityHeight([In] int argValue);
        new TRegionKind GetProperty_Kind();
        new void SetProperty_Kind([In] TRegionKind argValue);
        new String GetProperty_Name();
        new void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] [In] String argValue);
        new I3DRegionDataImplementation GetProperty_RegionData3D();
        new IPrimitiveImplementation GetProperty_PadOwner();
        new ICoordPointListImplementation GetProperty_SnapPoints();
        new String GetProperty_TristripID();
        new void SetProperty_TristripID([MarshalAs(UnmanagedType.BStr)] [In] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_VirtualCutout();
        /// <summary>
        /// The VirtualCutout setter marshals its argument as I1, which is one byte just like U1.
        /// </summary>
        new void SetProperty_VirtualCutout([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
        new void SetDefaultKind();
        new void ValidateSpatialData();
        new int GetProperty_TrueArcHoleCount();
        new PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_TrueArcHoles(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSimpleRegion();
        /// <summary>
        /// SetOutlineContour and AddVoidContour take IContour interfaces. BeginContoursBatch takes
        /// an int count by value, and EndContoursBatch takes nothing.
        /// </summary>
        new void SetOutlineContour([MarshalAs(UnmanagedType.Interface)] [In] IContour argContour);
        new void AddVoidContour([MarshalAs(UnmanagedType.Interface)] [In] IContour argContour);
        new void BeginContoursBatch([In] int argContoursCount);
        new void EndContoursBatch();
        new void Export_ToParameters_General([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new void Import_FromParameters_General([MarshalAs(UnmanagedType.Interface)] [In] IParameterList argParameters);
        new int GetState_TotalVertexCount();
        new void CheckNonCopper();
        /// <summary>
        /// The area is given as two corners, x1 and y1 then x2 and y2, as four ints, and the
        /// triangles come back as an IDynCoordTriangleArray interface.
        /// </summary>
        new DynCoordTriangleArray_intf.IDynCoordTriangleArray GetTrianglesInArea([In] int argx1, [In] int argy1, [In] int argx2, [In] int argy2);
        new void Invalidate();
        new void UpdateArea();
        /// <summary>
        /// argConserveExistingHoles appears with the same name and U1 marshaling in
        /// SetState_RegionShape, SynchronizeGPCPolyFromShape and UpdateContourFromShape. Only
        /// SetState_RegionShape also takes a shape interface.
        /// </summary>
        new void SetState_RegionShape([MarshalAs(UnmanagedType.Interface)] [In] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape, [MarshalAs(UnmanagedType.U1)] [In] bool argConserveExistingHoles);
        new void SynchronizeGPCPolyFromShape([MarshalAs(UnmanagedType.U1)] [In] bool argConserveExistingHoles);
        new void UpdateContourFromShape([MarshalAs(UnmanagedType.U1)] [In] bool argConserveExistingHoles);
        new void UpdateShapeFromContour();
        new void UpdateShape([MarshalAs(UnmanagedType.Interface)] [In] IPrimitiveImplementation argPrimitive, [MarshalAs(UnmanagedType.Interface)] [In] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSplitplaneRegion_IPolyRegionImplementation();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsShapeBased();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSplitPlanePourable();
        new int GetSelfIntersectionsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetSelfIntersections();
        new long GetTrisArea();
        /// <summary>
        /// Snap points are addressed by an int index for get, set and delete, and a point is passed
        /// as a TCoordPointWrapper.
        /// </summary>
        new TCoordPointWrapper GetState_SnapPoint([In] int argIndex);
        new void SetState_SnapPoint([In] int argIndex, [In] TCoordPointWrapper argPoint);
        new void DeleteSnapPoint([In] int argIndex);
        new PolygonalShapeObj_intf.IPolygonalShapeImplementation ShapeAfterTransformation();
        new ICoordPointListImplementation SnapPointsAfterTransformation();
        /// <summary>
        /// These three cache calls are the first members declared without new. Each takes a
        /// directory path marshaled as BSTR, so a null string crosses as a null BSTR.
        /// </summary>
        void WriteTriStripToCache([MarshalAs(UnmanagedType.BStr)] [In] String argDirectoryPath);
        void ReadTriStripFromCache([MarshalAs(UnmanagedType.BStr)] [In] String argDirectoryPath);
        void WriteTriStripToCacheInBackground([MarshalAs(UnmanagedType.BStr)] [In] String argDirectoryPath);
        /// <summary>
        /// AddTrueArcHole takes nothing and returns an IPolygonalShapeImplementation pointer.
        /// DeleteTrueArcHole takes an int index, and ClearTrueArcHoles takes nothing.
        /// </summary>
        new PolygonalShapeObj_intf.IPolygonalShapeImplementation AddTrueArcHole();
        new void DeleteTrueArcHole(int argIndex);
        new void ClearTrueArcHoles();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TrueArcsHoleIsPresent();
        /// <summary>
        /// The fixed-geometry members mirror the hole accessors: a shape getter, an int count and
        /// an indexed hole getter. All except the count return IPolygonalShapeImplementation.
        /// </summary>
        new PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryShape();
        new int GetFixedGeometryHoleCount();
        new PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryHoles(int argIndex);
        /// <summary>
        /// These last three members are declared without new and take the final slots. Any further
        /// member must be appended after SetTileBounds so that every existing slot stays where
        /// callers expect it. The initializer takes the tile bounds as a TCoordRectWrapper, the
        /// same type GetTileBounds returns and SetTileBounds accepts.
        /// </summary>
        void InitAfterCreation_IPolyRegionTileImplementation([In] TCoordRectWrapper argTileBounds);
        TCoordRectWrapper GetTileBounds();
        void SetTileBounds([In] TCoordRectWrapper argValue);
    }
    #endregion
}
