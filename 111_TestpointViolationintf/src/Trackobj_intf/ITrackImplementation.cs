/*
 * Declares the IUnknown-based COM contract for a track primitive: one flat interface that
 * restates, in blocks, the members of the four interfaces it extends and ends with the
 * track-specific members. COM interop builds an interface's method table only from the members
 * that interface declares itself, in declaration order, so these restated blocks are what let a
 * COM caller reach every member through one ITrackImplementation pointer. Booleans cross as single
 * bytes, strings as BSTRs and object references as COM interface pointers, while nint values pass
 * through unmarshaled as pointer-sized integers. Most members come as Get/Set pairs, and the
 * geometry queries report rectangles and points through ref ints that the caller preassigns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Melnotro.Pcb.Common.BaseGeometry;

namespace Trackobj_intf;

/// <summary>
/// MIDL_INTERFACE("44cf7e4b-7f99-572f-b564-c0e337995db4")
/// IUnknown
/// </summary>
[Guid("44cf7e4b-7f99-572f-b564-c0e337995db4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface ITrackImplementation : Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    // IBaseImplementation

    nint GetOrCreateNativeWrapper();
    
    /// <summary>
    /// The nint crosses as a raw pointer-sized integer, 8 bytes in a 64-bit process and 4 in a
    /// 32-bit one, and the interop layer neither AddRefs nor releases whatever it refers to.
    /// </summary>
    void SetNativeWrapper(nint argValue);

    /// <summary>
    /// The object return is marshaled as a COM interface pointer, so a COM caller receives an
    /// IUnknown-based reference rather than a VARIANT.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// Marking the parameter as UnmanagedType.Interface makes the marshaler pass the managed object
    /// as a COM interface pointer, wrapping it if it is not already one.
    /// </summary>
    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// A bool parameter of a COM interface defaults to a two-byte VARIANT_BOOL where true is -1;
    /// with I1 it crosses as one byte, true as 1 and false as 0, and every bool in this interface
    /// is declared the same way.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    // IContainedObjectImplementation

    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    
    /// <summary>
    /// Like the wrapper values above, vQuadTreeNode travels as an unmarshaled pointer-sized
    /// integer, so its meaning is opaque to the interop layer.
    /// </summary>
    nint GetProperty_vQuadTreeNode();
    
    void SetProperty_vQuadTreeNode([In] nint argValue);

    /// <summary>
    /// Takes only the copy mode and returns the result typed as the contained-object interface;
    /// Replicate_IPrimitiveImplementation further down takes the same argument but needs its own
    /// name, because neither C# nor COM can overload on return type alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// Nothing is returned, so the outcome is visible only through the argP object passed in as an
    /// interface pointer.
    /// </summary>
    void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    void PushSelfOnly();

    /// <summary>
    /// PushState takes a copy mode while PushSelfOnly and PopState take no arguments, so the mode
    /// is fixed at push time.
    /// </summary>
    void PushState(RT_PCB.TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// The four ints are passed by reference: C# requires them to be assigned before the call,
    /// their current values go in, and the callee may overwrite them in place, e.g. four zeroed
    /// variables can come back holding the low X, low Y, high X and high Y.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Returns a single TCoordRectWrapper by value instead of filling ref parameters, so the caller
    /// has no variables to preassign.
    /// </summary>
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// The two InitAfterCreation overloads take two separate table entries in the order written;
    /// since COM has no overloading, a COM caller tells them apart only by position.
    /// </summary>
    void InitAfterCreation();

    /// <summary>
    /// The argument has the same IPCBDM_Primitive type that Init takes and GetProperty_DMPrimitive
    /// returns.
    /// </summary>
    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    // IPrimitiveImplementation

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    
    /// <summary>
    /// The setter accepts the same IPrimitiveImplementation type the getter returns, so a board
    /// reference read from one primitive can be handed to another unchanged.
    /// </summary>
    void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    /// <summary>
    /// Guid is a blittable 16-byte struct, so it is copied by value across the call with no
    /// conversion.
    /// </summary>
    Guid GetGuid();
    
    void SetGuid([In] Guid argGuid);
    
    /// <summary>
    /// The three bit-field setters take masks of 16, 8 and 16 bits, the same widths returned by
    /// GetBitField1, GetState_BitField2 and GetState_BitField3 further down.
    /// </summary>
    void SetBitField1(ushort argMask);
    
    void SetBitField2(byte argMask);
    
    void SetBitField3(ushort argMask);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);
    
    /// <summary>
    /// argMemoryIndex is a plain int; the signature sets no range on it.
    /// </summary>
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();
    
    void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();

    /// <summary>
    /// Both dangling-end getters are declared before both setters rather than in get/set pairs, and
    /// this declaration order is the table order COM callers depend on.
    /// </summary>
    void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();
    
    void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();
    
    void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// WasInBoard is read-only through this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InBackground();
    
    void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

    /// <summary>
    /// The kind map crosses as an interface pointer in both directions, so getter and setter
    /// exchange a reference rather than a copied structure.
    /// </summary>
    void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    ushort GetBitField1();

    byte GetState_BitField2();

    ushort GetState_BitField3();

    int GetState_IndexForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();

    /// <summary>
    /// A uint holds 0 to 4,294,967,295, twice the positive range of the int-typed IndexForSave.
    /// </summary>
    uint GetState_LocalUniqueID();

    ushort GetState_vIndex();

    ushort GetState_vTag();
    
    void SetState_IndexForSave([In] int argValue);
    
    /// <summary>
    /// vIndex and vTag are 16-bit unsigned, 0 to 65535; an int value must be narrowed explicitly by
    /// the caller, and an unchecked cast keeps only the low 16 bits, e.g. 65536 becomes 0.
    /// </summary>
    void SetState_vIndex([In] ushort argValue);
    
    void SetState_vTag([In] ushort argValue);
    
    void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The Direct paste and solder mask accessors here and the plain-named ones further down are
    /// separate entries with the same value types, so one may not be substituted for the other by
    /// position.
    /// </summary>
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
    
    void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

    int GetState_PasteMaskManualExpansionDirect();
    
    void SetState_PasteMaskManualExpansionDirect([In] int argValue);

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
    
    void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

    int GetState_SolderMaskManualExpansionDirect();
    
    void SetState_SolderMaskManualExpansionDirect([In] int argValue);

    /// <summary>
    /// Read-only here; the same IPCBDM_Primitive type is what Init and the second InitAfterCreation
    /// overload accept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

    int GetState_PasteMaskExpansion();

    int GetState_PasteMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

    int GetState_SolderMaskExpansion();

    int GetState_SolderMaskManualExpansion();

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

    /// <summary>
    /// These plain mask setters take no [In] attribute, unlike their Direct counterparts, but
    /// by-value arguments marshal in only either way.
    /// </summary>
    void SetState_PasteMaskExpansion(int argValue);

    void SetState_PasteMaskManualExpansion(int argValue);

    void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    void SetState_SolderMaskExpansion(int argValue);

    void SetState_SolderMaskManualExpansion(int argValue);

    void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    /// <summary>
    /// Seven Enabled getters, the plain one, Direct and five v-suffixed ones, are followed by seven
    /// setters in the same order.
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

    /// <summary>
    /// DynamicDraw and DrawAsPreview use Get_/Set_ names rather than GetProperty_ or GetState_;
    /// names must stay as written because they are part of the exported contract.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DynamicDraw();

    void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// On return the marshaler converts the BSTR the callee allocated into a managed string and
    /// frees the BSTR; on the setter side a temporary BSTR is built for the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
  
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();

    void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// PropagationDelay crosses as an 8-byte double, copied by value.
    /// </summary>
    double GetState_PropagationDelay();

    void SetState_PropagationDelay([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    
    /// <summary>
    /// The pad owner is typed as a general IPrimitiveImplementation, the same type used for the
    /// board and the connected primitives.
    /// </summary>
    void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    RT_PCB.TObjectId GetInstance_ObjectID();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();

    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// TV7_LayerWrapper passes by value here and in every layer-taking method below, so the callee
    /// works on its own copy.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    
    /// <summary>
    /// IsModified is read-only here; the modify state is set only through SetOperState_IsModifying.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();
    
    /// <summary>
    /// Colors in this interface are uint, as here, in GetHighLightColor and in the preview color
    /// accessors.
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

    void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Paste mask percentages are doubles, while the expansions above are ints, so percent and
    /// absolute forms cannot share a variable without conversion.
    /// </summary>
    double GetState_PasteMaskPercent();

    void SetState_PasteMaskPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();

    void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskManualPercent();

    void SetState_PasteMaskManualPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOperState_IsModifying();

    void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    
    /// <summary>
    /// The selection memory flags cross as one byte, 8 bits.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();
    
    void SetOperState_SelectionMemoryFlags(byte argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

    void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// ConnectiveNode is another opaque nint, passed without marshaling or reference counting.
    /// </summary>
    nint GetOperState_ConnectiveNode();
    
    void SetOperState_ConnectiveNode(nint argValue);

    uint GetOperState_PreviewColor();

    void SetOperState_PreviewColor(uint argValue);
    
    /// <summary>
    /// Opacity is a 4-byte float, the same type SetState_Preview takes for its opacity argument.
    /// </summary>
    float GetOperState_PreviewOpacity();

    void SetOperState_PreviewOpacity(float argValue);

    /// <summary>
    /// The polygon, component, coordinate, dimension and library component accessors all use
    /// IGroupImplementation, so any group reference fits any of these setters at the type level.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

    void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    
    void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

    void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();

    void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

    void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    /// <summary>
    /// FFPGAPin is an unmarshaled nint like the other native handles here.
    /// </summary>
    nint GetOperState_FFPGAPin();

    void SetOperState_FFPGAPin(nint argValue);

    /// <summary>
    /// SubPolyIndex, like UnionIndex below, is a signed int, so negative values fit the type.
    /// </summary>
    int GetOperState_SubPolyIndex();

    void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// Timestamps are 32-bit unsigned; in C#'s default unchecked context a difference between them
    /// wraps instead of going negative, e.g. 5u - 10u gives 4,294,967,291.
    /// </summary>
    uint GetOperState_DeletionTimestamp();

    void SetOperState_DeletionTimestamp(uint argValue);

    uint GetOperState_TouchTimestamp();

    void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// Violations are exchanged as a container interface; ViolationCount further down returns an
    /// int count directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

    /// <summary>
    /// The shared union crosses as an interface pointer; NewSharedUnion and
    /// NeedsToProcessSharedUnion further down take no arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    
    void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

    void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    /// <summary>
    /// VNext, VPrev and VTail getters come first, then the 3D data getter, then the three setters;
    /// the 3D data is read-only here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

    [return: MarshalAs(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();
    
    void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    int GetOperState_UnionIndex();

    void SetOperState_UnionIndex(int argValue);

    uint GetOperState_CreationTimestamp();
    
    void SetOperState_CreationTimestamp(uint argValue);

    /// <summary>
    /// TKeepoutRestrictionsSet passes by value in both directions, and is also the argument of
    /// InKeepoutRestriction and SetKeepoutPrimDefaultValues.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();

    /// <summary>
    /// Expression results are keyed by an int index with no range stated in the signature.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// Two booleans come back: the method's own one-byte result and the out parameter, which is
    /// also marshaled as one byte; they are separate values, and C# requires the callee to assign
    /// the out argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

    /// <summary>
    /// Clear takes no index and reports its outcome as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();

    void SwapLayerPairsForCustomMaskLayers();

    /// <summary>
    /// Export and Import of the custom pad shape share the same IParameterList type, so one list
    /// instance can serve both directions.
    /// </summary>
    void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    // IPrimitiveImplementation

    void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// The modify methods form a family: begin takes a push flag, end takes an opaque nint of event
    /// data, cancel takes a pop flag, and EndCancelModify takes both a finish flag and a pop flag.
    /// </summary>
    void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    void EndModify([In] nint argEventData);

    void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    /// <summary>
    /// The Check variants repeat the same parameter shapes as the plain modify methods, each in its
    /// own table entry.
    /// </summary>
    void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    /// <summary>
    /// argEventData is an unmarshaled nint, so whatever it points to must be laid out as the callee
    /// expects.
    /// </summary>
    void CheckEndModify([In] nint argEventData);

    /// <summary>
    /// Returns the primitive interface type for the same copy mode that Replicate above returns as
    /// the contained-object type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    void SetState_Default();

    RT_PCB.TCoordPointWrapper GetState_Location();

    /// <summary>
    /// Location is exposed both as one TCoordPointWrapper and as separate x and y ints; the
    /// lowercase "state" in these names is part of the exported contract.
    /// </summary>
    int Getstate_x();

    int Getstate_y();

    void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

    void Setstate_x(int argx);

    void Setstate_y(int argy);

    /// <summary>
    /// Takes the hit point by value as two ints and answers with a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);

    int ViolationCount();

    /// <summary>
    /// Each bounding-rectangle variant uses the same four ref ints as GetState_BoundingRectangle,
    /// so callers must preassign all four variables.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Returns a bool besides the four ref ints; because ref passes the current values in and a
    /// callee may leave them untouched, initialize the variables to something meaningful before
    /// calling.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    
    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute share one signature, an object passed as an
    /// interface pointer and a TChangeScope result, while the PreProcess and PostProcess steps take
    /// no arguments.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    
    void Import_FromUser_PreProcess();
    
    RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PostProcess();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsHidden();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFreePrimitive();
    
    void RepositionInSpatialTree();

    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_XSizeYSize();

    void SetState_LayersUsed();

    /// <summary>
    /// The spelling IsRedundent is part of the declared name and must be kept for callers to bind.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRedundent();

    /// <summary>
    /// Registration methods come in begin/cancel pairs; the spatial pair takes the board as an
    /// argument, the primary pair takes none.
    /// </summary>
    void On_RegisterWithPrimaryWarehouse();

    void On_CancelPrimaryWarehouseRegistration();

    void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The coordinate collection is passed by ref as an interface pointer, so the callee may hand
    /// back a different reference, or none, in the caller's variable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The InRect variants add a TCoordRectWrapper passed by value, which the callee receives as a
    /// copy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

    /// <summary>
    /// ClosestAnchor_Index writes one ref int index, while ClosestAnchor_Coord writes two ref
    /// coordinates; AnchorIndexToCoord maps from the first form to the second.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

    // IPrimitiveImplementation

    void HighLight();

    void ConnectivelyInValidate();

    void HideNetConnects();

    void ShowNetConnects();

    void HideNetJumpers();

    void ShowNetJumpers();

    /// <summary>
    /// SetState_FromParameters and PrepareForParametricPlacement both read an IParameterList and
    /// report a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void FreeRotate(int argx, int argy);
    
    void MoveByXY(int argx, int argy);
    
    void FastMoveByXY(int argx, int argy);
    
    void MoveToXY(int argx, int argy);
    
    void SetState_RotateBy(double argRotationAngle);

    /// <summary>
    /// SwapToOtherSide and Mirror share the same int axis plus TMirrorOperation parameters, in
    /// separate table entries.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_SwapLayerPairs();

    /// <summary>
    /// Rotation angles are doubles while the centre point stays in int coordinates.
    /// </summary>
    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);

    /// <summary>
    /// Each string getter returns a BSTR that the marshaler frees after building the managed
    /// string.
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
    /// Import/Export methods exist per version, each a separate entry taking an IParameterList.
    /// </summary>
    void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// RequiredParamterSpace is spelled as declared and returns a plain int.
    /// </summary>
    int RequiredParamterSpace();
    
    void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    /// <summary>
    /// Version 3 export reports a bool, while the other Export_ToParameters methods return nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Returns a primitive reference and takes one I1 flag; RevertPadTransformation takes no
    /// arguments.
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
    /// MaskExpansion gives an int for one layer, and HasMaskExpansion a bool for the same layer
    /// argument.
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
    /// Results go into the container passed in; the two flags are one-byte bools.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    
    void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

    void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The Calculated getters are read-only through this interface.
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
    /// These two convert in opposite directions for a given layer: a double percentage in, int
    /// expansion out, and an int expansion in, double percentage out.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    
    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();
    
    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField both take one bool but are distinct entries and
    /// cannot be merged without shifting later positions.
    /// </summary>
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

    void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();
    
    /// <summary>
    /// From here most flags are one-byte bool getter and setter pairs; IsGroup, IsSmartUnion and
    /// IsElectricalPrim are read-only here.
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
    /// Saveability is asked per TAdvPCBFileFormatVersion, passed by value.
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
    /// The board origin comes back as two separate int calls, not one point.
    /// </summary>
    int GetBoardOriginX();
    
    int GetBoardOriginY();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DrawUsingViolationColor();
    
    /// <summary>
    /// HandleNeeded, CreateHandle and DestroyHandle take no arguments and return nothing beyond
    /// HandleNeeded's one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool HandleNeeded();
    
    void CreateHandle();
    
    void DestroyHandle();
    
    void ResetUniqueIds();
    
    void ResetGuids();

    /// <summary>
    /// Eight arguments in order: enable flag, uint color, float opacity, int Z, int height and
    /// three float scales for X, Y and Z.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    
    /// <summary>
    /// Nets are gathered into the caller's container; nothing is returned.
    /// </summary>
    void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    
    void SwapAssemblyTestPoint();
    
    void SwapFabricationTestPoint();
    
    void SwapTenting();

    /// <summary>
    /// Compares against another primitive passed as an interface pointer and answers with a
    /// one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();

    /// <summary>
    /// The forbidden layers come back as an IPCB_LayerSet interface reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();

    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// ByKind and ByKindMap take the layer map first and the board last and return a bool; ByLayer
    /// below takes the board first, the map second and returns nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    /// <summary>
    /// InKeepoutRestriction tests a restriction set passed by value, while
    /// IsPrimitiveInKeepoutRestriction further down tests another primitive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    
    void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    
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
    
    void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    
    void HandleBeforeClear();
    
    void HandleClear();
    
    /// <summary>
    /// Keepout restrictions have their own import and export pair on an IParameterList, separate
    /// from the versioned parameter methods.
    /// </summary>
    void Import_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    void Export_KeepoutRestrictions([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    
    /// <summary>
    /// The two keepout conversions take no arguments and report success as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ConvertToKeepoutPrim();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool ConvertKeepoutToPrim();
    
    void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPrimitiveInKeepoutRestriction([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    // ITrackImplementation

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UseForStub();
    
    /// <summary>
    /// The track-specific members start here, after every restated base member, so they occupy the
    /// last table entries.
    /// </summary>
    void SetProperty_UseForStub([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Endpoint coordinates X1, Y1, X2 and Y2 are plain ints, each with its own getter and setter;
    /// GetOneEnd and GetOtherEnd below deal in TCoordPointWrapper values instead.
    /// </summary>
    int GetProperty_X1();
    
    void SetProperty_X1([In] int argValue);

    int GetProperty_Y1();
    
    void SetProperty_Y1([In] int argValue);

    int GetProperty_X2();
    
    void SetProperty_X2([In] int argValue);

    int GetProperty_Y2();
    
    void SetProperty_Y2([In] int argValue);

    /// <summary>
    /// Width is typed as PCBCoord.TPCBCoord rather than int, so it cannot be assigned from an
    /// endpoint coordinate without a conversion.
    /// </summary>
    PCBCoord.TPCBCoord GetProperty_Width();
    
    void SetProperty_Width([In] PCBCoord.TPCBCoord argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_SubnetJumper();
    
    void SetProperty_SubnetJumper([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    RT_PCB.TCoordPointWrapper GetOneEnd();

    RT_PCB.TCoordPointWrapper GetOtherEnd();

    void SetOneEnd(RT_PCB.TCoordPointWrapper argOneEnd);

    void SetOtherEnd(RT_PCB.TCoordPointWrapper argOtherEnd);

    /// <summary>
    /// SetEndpoints takes both points in one call, unlike SetOneEnd and SetOtherEnd which each take
    /// one.
    /// </summary>
    void SetEndpoints(RT_PCB.TCoordPointWrapper argOneEnd, RT_PCB.TCoordPointWrapper argOtherEnd);

    void ReverseEndpoints();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool TrackOnGrid();

    /// <summary>
    /// Four ref ints plus a bool result; all four must be assigned before the call and may come
    /// back rewritten.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool LeftToRightCoordinates(ref int argTx1, ref int argTy1, ref int argTx2, ref int argTy2);

    LineType CreatePCBLineSegment();
    
    /// <summary>
    /// GetLength returns a double while GetRoundedLength and SetLength use int; a C# cast from
    /// double truncates toward zero, e.g. (int)1234.9 is 1234.
    /// </summary>
    double GetLength();

    int GetRoundedLength();
    
    void SetLength(int argValue);

    void SwapX();
    
    void SwapY();
    
    /// <summary>
    /// Both neighbour queries fill the container passed in and report a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetNeighbouringSMDPads([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracks([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);
}
