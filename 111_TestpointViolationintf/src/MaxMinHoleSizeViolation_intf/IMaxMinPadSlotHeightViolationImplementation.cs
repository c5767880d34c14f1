/*
 * Declares a COM-visible interface derived only from IUnknown, so its declaration order is its
 * native vtable layout. Slots 0 to 2 are QueryInterface, AddRef and Release, the first method
 * below takes slot 3, and each later declaration takes the next slot. Under .NET COM interop a
 * derived interface's vtable holds only what it declares itself, so the methods a native caller
 * reaches through this IID are exactly the ones listed here, in this order. Values cross the
 * boundary through marshaling attributes: bools as one byte, strings as BSTRs, references as COM
 * interface pointers, and IntPtr values passed through unchanged.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
 
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
namespace MaxMinHoleSizeViolation_intf
{
  /// <summary>
  /// ComVisible(true) exposes this interface to COM even when the assembly default hides types.
  /// With the Guid attribute below, it lets a COM callable wrapper around a managed implementation
  /// answer QueryInterface for this IID. Without it, native code could not obtain this interface
  /// from a managed object.
  /// </summary>
  [ComVisible(true)]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.Guid("4d7e31bd-fdf4-58b7-a659-d876e591b07d")]
  public interface IMaxMinPadSlotHeightViolationImplementation : 
    IMaxMinHoleSizeViolationImplementation,
    ClearanceViolation_intf.IClearanceViolationImplementation
  {
    /// <summary>
    /// This method takes slot 3, the first one after IUnknown. IntPtr crosses as a pointer-sized
    /// integer: the marshaler neither dereferences, copies nor releases what it points to, so any
    /// lifetime rules for that memory are kept by the implementation and not by interop.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    /// <summary>
    /// [In] on a by-value IntPtr matches the default direction. The value is copied into the call
    /// and nothing is written back to the caller.
    /// </summary>
    void SetNativeWrapper([In] IntPtr argValue);
    /// <summary>
    /// A returned interface pointer is wrapped for the caller. A native object comes back as a
    /// runtime callable wrapper, a managed object behind a COM callable wrapper comes back as
    /// itself, and a null pointer comes back as null. Because the declared type is object, the
    /// caller must cast to use it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    /// <summary>
    /// The argument is marshaled as an interface pointer, IUnknown for a plain object, and passing
    /// null sends a null pointer. The marshaler handles reference counting on that pointer under
    /// COM rules.
    /// </summary>
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// This method takes slot 7. UnmanagedType.I1 sends the bool as a single byte, false as 0 and
    /// true as 1; on the way back any nonzero byte reads as true, so a native 255 is true. Without
    /// I1, a bool in a COM interface defaults to a two-byte VARIANT_BOOL, which a native one-byte
    /// parameter would not match.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    IntPtr GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// This method takes slot 17. The four rectangle edges come back through ref ints: C# requires
    /// the caller to assign them first, the starting values are visible to the implementation, and
    /// whatever it stores is written back. For example, passing 0, 0, 0, 0 and receiving 100, 200,
    /// 300, 400 leaves lowX at 100 and highY at 400. If the implementation writes nothing, the
    /// zeros stay.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Returns a rectangle struct by value instead of filling four ref ints, so the caller gets its
    /// own copy of the struct.
    /// </summary>
    TCoordRectWrapper Get_BoundingRectangle();
    /// <summary>
    /// The two InitAfterCreation overloads are separate COM methods: this one takes slot 19 and the
    /// next takes slot 20. COM has no overloading, so native code tells them apart only by slot;
    /// swapping their order here would route each call to the other implementation.
    /// </summary>
    void InitAfterCreation();
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// System.Guid is a 16-byte struct returned by value, so the caller receives a copy rather than
    /// a reference.
    /// </summary>
    Guid GetGuid();
    void SetGuid([In] System.Guid argGuid);
    /// <summary>
    /// The three bit-field setters take different widths: 16 bits, 8 bits and 16 bits. C# needs an
    /// explicit cast to pass an int to them, and in an unchecked context a cast such as (byte)0x1FF
    /// keeps only the low 8 bits, giving 0xFF.
    /// </summary>
    void SetBitField1(ushort argMask);
    void SetBitField2(byte argMask);
    void SetBitField3(ushort argMask);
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
    /// <summary>
    /// These unsigned getters map to native unsigned 16- and 32-bit integers. Read back into an
    /// int, a UInt16 is always between 0 and 65535 and is never negative.
    /// </summary>
    UInt16 GetBitField1();
    byte GetState_BitField2();
    UInt16 GetState_BitField3();
    int GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    UInt32 GetState_LocalUniqueID();
    UInt16 GetState_vIndex();
    UInt16 GetState_vTag();
    void SetState_IndexForSave([In] int argValue);
    /// <summary>
    /// SetState_vIndex and SetState_vTag take UInt16, so an int must be cast first. In an unchecked
    /// context (ushort)65536 becomes 0 and (ushort)70000 becomes 4464, wrapping silently instead of
    /// failing.
    /// </summary>
    void SetState_vIndex([In] UInt16 argValue);
    void SetState_vTag([In] UInt16 argValue);
    void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Each Direct accessor is its own vtable slot, separate from the same-named accessors at 95 to
    /// 106. Which of the two a caller uses decides which native method runs; the signatures do not
    /// tie them together.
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
    /// Seven Enabled getters are followed by seven Enabled setters, all in consecutive slots, and
    /// each bool crosses as a single byte.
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
    /// The marshaler converts the BSTR returned by native code into a managed string and then frees
    /// it, so the caller owns only the managed copy. A null BSTR arrives as null, not as an empty
    /// string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    /// <summary>
    /// For the call, the marshaler allocates a BSTR copy of argValue and frees it afterwards, so
    /// under COM rules the implementation must copy the text if it keeps it. A null string goes
    /// across as a null BSTR.
    /// </summary>
    void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// A double travels as an 8-byte IEEE 754 value in both directions, with no loss of precision.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();
    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// TV7_LayerWrapper carries no MarshalAs attribute, so the default marshaling for its type
    /// applies both to the return here and to the argument of the setter below.
    /// </summary>
    TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();
    /// <summary>
    /// A UInt32 return reaches C# as a uint, so a native 0xFFFFFFFF reads here as 4294967295, not
    /// as the -1 it would be through an int.
    /// </summary>
    UInt32 GetDRCErrorColor();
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
    /// <summary>
    /// This setter has no [In], unlike the similar setters above, but that changes nothing:
    /// by-value parameters are marshaled in only by default.
    /// </summary>
    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The selection memory flags fit in one unsigned byte, so the setter below accepts only values
    /// from 0 to 255 without a cast.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The connective node crosses as a raw IntPtr. The marshaler does not interpret or free it, so
    /// a stored value stays meaningful only for as long as the implementation keeps the memory
    /// behind it alive.
    /// </summary>
    IntPtr GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(IntPtr argValue);
    UInt32 GetOperState_PreviewColor();
    void SetOperState_PreviewColor(UInt32 argValue);
    /// <summary>
    /// A float is 4 bytes, so a double such as 0.1 that is cast to float before the call loses
    /// precision before it ever crosses.
    /// </summary>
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
    IntPtr GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(IntPtr argValue);
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// The timestamps are unsigned 32-bit values; under unchecked arithmetic uint.MaxValue plus 1
    /// yields 0.
    /// </summary>
    UInt32 GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(UInt32 argValue);
    UInt32 GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(UInt32 argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The VNext, VPrev and VTail getters come before their three setters at 227 to 229, with the
    /// 3D data getter in between. Slot order follows this interleaving, not a getter-and-setter
    /// pairing.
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
    UInt32 GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(UInt32 argValue);
    TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// The result crosses as a one-byte bool paired with a plain int index; this signature places
    /// no range limit on the index.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    void SwapLayerPairsForCustomMaskLayers();
    void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// BeginModify through CheckEndModify are eight separate slots. Most take one-byte flags, but
    /// EndModify and CheckEndModify take an IntPtr, which crosses untyped, so the layout it points
    /// to is defined solely by the implementation.
    /// </summary>
    void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    void EndModify([In] IntPtr argEventData);
    void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// Both flags are separate one-byte arguments that the native method receives by position.
    /// Swapping argDoFinishModify and argDoPopState at a call site swaps their meanings without any
    /// error.
    /// </summary>
    void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndModify([In] IntPtr argEventData);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
    TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    TCoordPointWrapper GetState_Location();
    /// <summary>
    /// Getstate_x and Getstate_y use a lowercase s, unlike their neighbours. COM binds by slot, so
    /// the spelling matters only to managed callers and implementers, who must match it exactly.
    /// </summary>
    Int32 Getstate_x();
    Int32 Getstate_y();
    void SetState_Location([In] TCoordPointWrapper argLocation);
    void Setstate_x(int argx);
    void Setstate_y(int argy);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);
    Int32 ViolationCount();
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
    /// argGraphicalInterface is declared as object with UnmanagedType.Interface, so it crosses as
    /// an interface pointer whatever its managed type. The TChangeScope result comes back by value.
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
    void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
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
    bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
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
    /// The versioned Import and Export methods come as in-and-out pairs, each in its own slot.
    /// Adding a new pair anywhere but at the end would shift every slot after it.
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
    /// <summary>
    /// Export_ToParameters_Version3 returns a one-byte bool, while the other versioned export
    /// methods return void, so only this version gives its caller a result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// argAplyExtendData crosses as a single byte. The result is an interface pointer, and a null
    /// one arrives as null.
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
    /// The parameters are spread over several lines, but each keeps its own attributes: the
    /// container goes as an interface pointer and both flags as single bytes, in the order shown.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs(
      [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, 
      [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, 
      [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    void GetTouchedPadVia(
      [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, 
      TV7_LayerWrapper argLayer);
    void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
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
    /// These two form a pair: one maps a double percentage to an int expansion and the other maps
    /// an int expansion to a double, each for the layer given.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// SetSelectedBitField is its own slot, separate from SetProperty_Selected, although both take
    /// the same one-byte bool; the choice between them decides which native method runs.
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
    /// From here to SetIsAssyTestPoint_Bottom, flags come as getter-then-setter pairs, each in its
    /// own slot. Inserting a new pair in the middle renumbers every slot that follows.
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
    /// IsGroup has no setter beside it, unlike the flag pairs around it, so through this contract
    /// the value can only be read.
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
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
    UInt32 GetHighLightColor();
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
    [return: MarshalAs(UnmanagedType.I1)]
    bool HandleNeeded();
    void CreateHandle();
    void DestroyHandle();
    void ResetUniqueIds();
    void ResetGuids();
    /// <summary>
    /// SetState_Preview passes eight arguments of mixed widths by position: a one-byte bool, a
    /// 32-bit unsigned color, a 4-byte float, two ints, then three floats. Reordering the arguments
    /// here would hand the native method values in the wrong positions.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerSet GetForbiddenLayers();
    TV7_LayerWrapper DefaultLayerForPlacement();
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap(
      [In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// TryReplaceLayerByLayer returns void, while the two TryReplaceLayerByKind methods above
    /// return a one-byte bool; note that it takes the board before the layer map, the reverse of
    /// their order.
    /// </summary>
    void TryReplaceLayerByLayer(
      [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
    void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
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
    void HandleBeforeClear();
    void HandleClear();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetRule();
    void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
    TRuleKind GetRuleKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();
    void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void DoCrossProbe();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsCustomDrawViolation();
    /// <summary>
    /// The suffix gives this method a distinct managed name alongside HighLight at 316. The masking
    /// flag crosses as a single byte.
    /// </summary>
    void Highlight_IAbstractViolationImplementation(
      [In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, 
      [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
    void MakeViolationLayerCurrent();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsForRuleKind(TRuleKind argRuleKind);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
    void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// This overload takes the rule and two primitives as interface pointers, and any of them may
    /// be passed as null through the marshaler.
    /// </summary>
    void InitAfterCreation_IViolationImplementation(
      [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, 
      [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
      [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
    void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
    void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
    /// <summary>
    /// GetCustomRect and SetCustomRect are separated by GetInvolvedPrims, so their slots are not
    /// adjacent.
    /// </summary>
    TCoordRectWrapper GetCustomRect();
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
    void SetCustomRect([In] TCoordRectWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsWaiveable();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsWaived();
    UInt32 GetViolationColor();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_WaivedViolationInfo GetWaivedInfo();
    void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
    void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// The description crosses as a BSTR in both directions: the setter's copy is freed after the
    /// call, and the getter's BSTR is freed once it has been converted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Description();
    int GetSubPolyIndex1();
    int GetSubPolyIndex2();
    void SetSubPolyIndex1(int argValue);
    void SetSubPolyIndex2(int argValue);
    void Init_IViolationImplementation();
    void UpdateDisplayForAssociatedPrimitives();
    void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsViolationUnary();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SpecificDetailsString();
    void DoHighlight();
    /// <summary>
    /// Both description methods take an interface pointer and return a BSTR, which is converted to
    /// a managed string and then freed; a null BSTR arrives as null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsValid();
    /// <summary>
    /// The comparison argument uses a different interface type from the primitive arguments around
    /// it and crosses as an interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
    void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    TCoordRectWrapper GetBoundingRect();
    void SetBoundingRect([In] TCoordRectWrapper argValue);
    int GetProperty_CircleRadius();
    TCoordPointWrapper GetProperty_Location();
    void SetProperty_CircleRadius([In] int argValue);
    void SetProperty_Location([In] TCoordPointWrapper argValue);
    /// <summary>
    /// The two InitAfterCreation_IClearanceViolationImplementation overloads take consecutive
    /// slots. The second inserts int argGap between argPrim2 and argViolPt1, and native code
    /// chooses between the two only by slot.
    /// </summary>
    void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] 
      Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, TCoordPointWrapper argViolPt1, TCoordPointWrapper argViolPt2, TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
    void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, TCoordPointWrapper argViolPt1, TCoordPointWrapper argViolPt2, TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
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
    /// ValueIsIntit is spelled as declared here; managed implementers must match that spelling
    /// exactly for the member to bind.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ValueIsIntit();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ViolationText();
    void SetProperty_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_IsSameNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetProperty_ItemName1([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetProperty_ItemName2([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetProperty_ItemType1([In] TMatrixItemType argValue);
    void SetProperty_ItemType2([In] TMatrixItemType argValue);
    void SetProperty_RuleValue([In] int argValue);
    void SetProperty_ViolationPt1([In] TCoordPointWrapper argValue);
    void SetProperty_ViolationPt2([In] TCoordPointWrapper argValue);
    /// <summary>
    /// This getter comes after the whole run of setters instead of next to its own setter at 672,
    /// and its slot number follows that position.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsHoleClearanceViolation();
    TCoordPointWrapper GetProperty_ViolationPt1();
    TCoordPointWrapper GetProperty_ViolationPt2();
    void SetProperty_ValueIsIntit([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    int GetProperty_Gap();
    int GetProperty_TextHeight();
    /// <summary>
    /// Unlike GetProperty_Gap and GetProperty_TextHeight just above, which return int, this value
    /// comes back as an 8-byte double.
    /// </summary>
    double GetState_ActualClearance();
    /// <summary>
    /// This is the last declared method, so it takes the last vtable slot. Appending a new method
    /// after it is the only change that leaves every earlier slot number unchanged.
    /// </summary>
    void InitAfterCreation_IMaxMinHoleSizeViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, 
      [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, 
      [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, 
      TV7_LayerWrapper argLayer);      
  }
}
