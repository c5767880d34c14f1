/*
 * Declares a COM-visible interface, based on IUnknown, that exposes the full state and behaviour
 * of one board primitive as flat methods. It covers a rectangle outline, keepout restrictions, a
 * container of grouped primitives, a polygonal area shape and a set of flood options. Because the
 * interface derives from IUnknown, its vtable holds only the members declared in its own body, in
 * source order. Inherited members therefore have to be listed here again to be reachable through
 * this interface. Values cross the boundary as pointer-sized integers, COM interface pointers,
 * BSTR strings, value-type wrappers and one-byte booleans, and bounding rectangles come back
 * through four ref ints. Editing is bracketed by the BeginModify/EndModify/CancelModify family,
 * and persistence goes through versioned Import_/Export_ parameter-list pairs and the string-based
 * area serialization methods.
 */
using System;
using System.Runtime.InteropServices;

namespace ViaStitching_intf;

/// <summary>
/// With InterfaceIsIUnknown there is no IDispatch, so callers can only bind early through the
/// vtable: IUnknown's QueryInterface, AddRef and Release take slots 0 to 2, and each member below
/// follows in declaration order. For example, GetOrCreateNativeWrapper is slot 3 and
/// SetNativeWrapper is slot 4. Inserting, removing or reordering any member shifts every later slot
/// and breaks binary callers.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1ffd8b65-df5d-57d3-b891-37310e655037")]
public interface IViaStitchingSUImplementation :
  SmartUnionObject_intf.ISmartUnionObjectImplementation,
  RectObj_intf.IRectangularPrimitiveImplementation,
  Datalib0_intf.IKeepoutPrimitiveImplementation,
  Datalib0_intf.IPrimitiveImplementation,
  ContainedObject_intf.IContainedObjectImplementation,
  BaseImplementation_intf.IBaseImplementation
{
  /// <summary>
  /// No PreserveSig attribute appears on any member, so as seen from COM each method returns an
  /// HRESULT. Its C# return value becomes a trailing out pointer, and an exception thrown by a
  /// managed implementation is reported to the caller as a failing HRESULT.
  /// </summary>
  nint GetOrCreateNativeWrapper();
  /// <summary>
  /// nint is pointer-sized (4 bytes in a 32-bit process, 8 in a 64-bit one) and is passed through
  /// unchanged. The marshaler neither AddRefs nor Releases whatever it refers to, so that lifetime
  /// is not tracked across the call.
  /// </summary>
  void SetNativeWrapper(nint argValue);
  /// <summary>
  /// Interface marshaling returns a counted IUnknown pointer typed as object. A caller needing a
  /// specific interface must cast it, which performs a QueryInterface and can fail if that
  /// interface is not supported.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  object GetOrCreateManagedWrapper();
  /// <summary>
  /// The marshaler AddRefs the incoming pointer for the duration of the call. Keeping it afterwards
  /// is up to the implementation.
  /// </summary>
  void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
  /// <summary>
  /// COM interop marshals bool as a two-byte VARIANT_BOOL by default. I1 overrides that with a
  /// single byte that reads 0 as false and any non-zero value as true, and every I1 bool in this
  /// interface needs a matching one-byte type on the native side.
  /// </summary>
  void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

  /// <summary>
  /// The result is typed as the contained-object interface. Reading union-specific members from it
  /// requires a QueryInterface back to this interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

  /// <summary>
  /// The node handle is a raw pointer-sized value, so the getter and setter exchange an address
  /// with no reference counting or type checking.
  /// </summary>
  nint GetProperty_vQuadTreeNode();
  void SetProperty_vQuadTreeNode([In] nint argValue);

  /// <summary>
  /// Replicate and Replicate_IPrimitiveImplementation further down take the same copy mode but
  /// return different interface types. They are separate slots, and an implementer must provide
  /// both.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

  /// <summary>
  /// The target is supplied by the caller and typed as the contained-object interface. Copying
  /// between objects of other kinds depends on what the implementation accepts.
  /// </summary>
  void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
  void PushSelfOnly();
  void PushState(RT_PCB.TCopyMode argCopyMode);
  void PopState();
  void ClearLastState();
  /// <summary>
  /// The four ref ints marshal as int pointers, copied in and back out. The caller passes
  /// initialized variables in the order low X, low Y, high X, high Y, and every rectangle getter
  /// below keeps that order.
  /// </summary>
  void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  /// <summary>
  /// Returns the same rectangle as a value-type wrapper rather than through ref parameters. Under
  /// HRESULT translation the wrapper is written through a hidden out pointer.
  /// </summary>
  RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
  /// <summary>
  /// COM has no overloading, so the two InitAfterCreation overloads occupy two consecutive slots.
  /// The parameterless one comes first, and swapping them changes which native entry each managed
  /// call reaches.
  /// </summary>
  void InitAfterCreation();
  void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
  void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  /// <summary>
  /// System.Guid crosses the boundary as a 16-byte GUID structure passed by value.
  /// </summary>
  Guid GetGuid();
  void SetGuid([In] Guid argGuid);
  /// <summary>
  /// The three bit-field setters take a 16-bit, an 8-bit and a 16-bit mask. They match the widths
  /// returned by GetBitField1, GetState_BitField2 and GetState_BitField3 below, so a native
  /// implementer must use the same widths.
  /// </summary>
  void SetBitField1(ushort argMask);
  void SetBitField2(byte argMask);
  void SetBitField3(ushort argMask);
  /// <summary>
  /// The memory index is a plain int. The signature places no bound on it, so any range check
  /// belongs to the implementation.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_InSelectionMemory(int argMemoryIndex);
  void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_IsPreRoute();
  void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// Both DanglingEnd getters come before both setters. Slot order follows this listing rather than
  /// getter/setter pairing, so keep it when editing.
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
  /// WasInBoard has only a getter in this interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_WasInBoard();
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_InBackground();
  void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The layer-kind map crosses as a COM interface pointer, so the setter shares the caller's
  /// object rather than receiving a snapshot of it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
  void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

  /// <summary>
  /// Getters and setters in this block are grouped apart. LocalUniqueID and InDRCCheck's getter sit
  /// among the getters, and the setters follow, so a new member must be placed with the slot layout
  /// in mind.
  /// </summary>
  ushort GetBitField1();
  byte GetState_BitField2();
  ushort GetState_BitField3();
  int GetState_IndexForSave();
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_InDRCCheck();
  /// <summary>
  /// LocalUniqueID is read-only here and spans the full uint range, 0 to 4,294,967,295.
  /// </summary>
  uint GetState_LocalUniqueID();
  /// <summary>
  /// vIndex and vTag are 16-bit unsigned values, 0 to 65,535. Their setters take the same width.
  /// </summary>
  ushort GetState_vIndex();
  ushort GetState_vTag();
  void SetState_IndexForSave([In] int argValue);
  void SetState_vIndex([In] ushort argValue);
  void SetState_vTag([In] ushort argValue);
  void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The Direct accessors here and the plain PasteMask/SolderMask accessors further down are
  /// separate slots with identical types. Nothing in the signatures links them, so each must be
  /// implemented on its own.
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
  /// Returns the data-model primitive passed to InitAfterCreation or Init, if the implementation
  /// stores it. The signatures themselves only share the type.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

  /// <summary>
  /// The plain expansion setters below carry no [In]. For by-value ints and enums this makes no
  /// difference to how the value is marshaled.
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
  /// The Enabled family has seven getters: a combined one, a Direct one and five v-qualified ones
  /// (Net, Polygon, Component, Coordinate, Dimension). It has seven setters in the same order, each
  /// exchanging a one-byte bool.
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

  /// <summary>
  /// Get_DynamicDraw and Set_DynamicDraw use a Get_/Set_ prefix rather than GetProperty_. Only the
  /// name differs; the slot is fixed by position.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_DynamicDraw();
  void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// A returned BSTR is allocated by the callee and owned by the caller. In managed code the
  /// marshaler frees it after copying it into the string, and a null BSTR arrives as null.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetProperty_UniqueID();
  /// <summary>
  /// For an [In] BSTR the caller keeps ownership, so the implementation must copy the text if it
  /// wants to keep it.
  /// </summary>
  void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_DrawAsPreview();
  void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The propagation delay is an eight-byte double in both directions.
  /// </summary>
  double GetState_PropagationDelay();
  void SetState_PropagationDelay([In] double argValue);
  /// <summary>
  /// IsEmbeddedComponentCavity has only a getter in this interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_IsEmbeddedComponentCavity();

  /// <summary>
  /// The pad owner is exchanged as the primitive interface, so the setter stores a counted
  /// reference to the caller's object.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
  void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

  /// <summary>
  /// TObjectId is returned by value, so the caller gets a copy and cannot change the object through
  /// it.
  /// </summary>
  RT_PCB.TObjectId GetInstance_ObjectID();
  /// <summary>
  /// The queued-for-redraw flag has a plain Get/Set pair without the Property or State prefix.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetQueuedForRedraw();
  void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The layer wrapper is a value type passed by value in both directions.
  /// </summary>
  RT_PCB.TV7_LayerWrapper GetInstance_Layer();
  void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
  /// <summary>
  /// GetIsModified has no matching setter here. BeginModify and the related methods further down
  /// are the only other editing entry points this interface declares.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetIsModified();
  /// <summary>
  /// The DRC error colour is a 32-bit unsigned value whose channel layout is not stated by this
  /// signature.
  /// </summary>
  uint GetDRCErrorColor();
  RT_PCB.TDRCState GetDRCState();

  /// <summary>
  /// The paste-mask enabled and manual-enabled setters lack [In]; for a one-byte bool passed by
  /// value this changes nothing.
  /// </summary>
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
  /// Percentages are doubles, while expansions elsewhere are ints.
  /// GetState_MaskExpansionFromPercentageOnLayer and its counterpart convert between the two forms
  /// for a given layer.
  /// </summary>
  double GetState_PasteMaskPercent();
  void SetState_PasteMaskPercent([In] double argValue);
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_PasteMaskManualUsePercent();
  void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  double GetState_PasteMaskManualPercent();
  void SetState_PasteMaskManualPercent([In] double argValue);
  /// <summary>
  /// The OperState accessors form their own block of get/set pairs. Each pair's getter directly
  /// precedes its setter, which fixes their slots.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetOperState_IsModifying();
  void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// Selection memory flags fit in one byte, so at most eight single-bit flags can be held in this
  /// value.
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
  /// The connective node is another raw pointer-sized handle, so ownership of what it points to is
  /// not expressed by the signature.
  /// </summary>
  nint GetOperState_ConnectiveNode();
  void SetOperState_ConnectiveNode(nint argValue);
  /// <summary>
  /// The preview colour and opacity have the same types, uint and float, as the argColor and
  /// argOpacity parameters of SetState_Preview.
  /// </summary>
  uint GetOperState_PreviewColor();
  void SetOperState_PreviewColor(uint argValue);
  float GetOperState_PreviewOpacity();
  void SetOperState_PreviewOpacity(float argValue);
  /// <summary>
  /// The five vPolygon/vComponent/vCoordinate/vDimension/vLibComponent accessors all exchange the
  /// group interface. A wrong argument type is therefore not caught at compile time.
  /// </summary>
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
  /// FFPGAPin is a pointer-sized handle, passed unchanged.
  /// </summary>
  nint GetOperState_FFPGAPin();
  void SetOperState_FFPGAPin(nint argValue);
  /// <summary>
  /// SubPolyIndex is a signed int. Negative values pass through the signature unchanged.
  /// </summary>
  int GetOperState_SubPolyIndex();
  void SetOperState_SubPolyIndex(int argValue);
  /// <summary>
  /// The deletion, touch and creation timestamps are 32-bit unsigned values. Arithmetic on them
  /// wraps after 4,294,967,295.
  /// </summary>
  uint GetOperState_DeletionTimestamp();
  void SetOperState_DeletionTimestamp(uint argValue);
  uint GetOperState_TouchTimestamp();
  void SetOperState_TouchTimestamp(uint argValue);
    /// <summary>
    /// The violations container is exchanged as an interface pointer. The setter shares the
    /// caller's container rather than copying it, and ViolationCount further down returns a
    /// separate int.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
  AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
  void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    /// <summary>
    /// The shared-union accessors here sit apart from NewSharedUnion and NeedsToProcessSharedUnion
    /// further down.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
  RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
  void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
  void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  /// <summary>
  /// The three link getters come before the 3D-data getter, and the three link setters follow it.
  /// This interleaving is part of the slot layout.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
  /// <summary>
  /// 3D data has only a getter here. IsData3DDefined further down returns a separate one-byte flag.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

  void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetOperState_vNet();
  void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
  /// <summary>
  /// UnionIndex is a signed int with no range given by the signature.
  /// </summary>
  int GetOperState_UnionIndex();
  void SetOperState_UnionIndex(int argValue);
  uint GetOperState_CreationTimestamp();
  void SetOperState_CreationTimestamp(uint argValue);

  /// <summary>
  /// The keepout restriction set is a value type. The getter returns a copy, and changes take
  /// effect only through the setter.
  /// </summary>
  RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
  void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

  /// <summary>
  /// Get_KeepoutEnabled has no setter in this interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_KeepoutEnabled();
  /// <summary>
  /// Expression results are addressed by an int index. Set stores one bool at that index.
  /// </summary>
  void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
  /// <summary>
  /// Get returns two separate booleans: the method's own result and the out value, both one byte.
  /// An out parameter is written by the callee only, so the caller's variable carries nothing in.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
  /// <summary>
  /// Clear returns a one-byte bool result of its own.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ExpressionResults_Clear();

  /// <summary>
  /// The custom-pad-shape export and import take a shared parameter list that the callee reads or
  /// writes in place.
  /// </summary>
  void SwapLayerPairsForCustomMaskLayers();
  void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

 	/// <summary>
 	/// Init takes the same data-model primitive as the second InitAfterCreation overload but is a
 	/// separate slot, so each must be implemented.
 	/// </summary>
 	void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
  /// <summary>
  /// The modify family passes its push and pop choices as one-byte bools. The Check variants are
  /// separate slots with the same parameter shapes.
  /// </summary>
  void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
  /// <summary>
  /// EndModify and CheckEndModify take a raw pointer-sized event payload that is passed through
  /// unchanged. Its layout is an agreement between caller and implementer that this signature does
  /// not carry.
  /// </summary>
  void EndModify([In] nint argEventData);
  void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  /// <summary>
  /// EndCancelModify and CheckEndOrCancelModify each take two bools in the order finish-flag, then
  /// pop-state. Swapping the arguments compiles but reverses their meaning.
  /// </summary>
  void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
  void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
  void CheckEndModify([In] nint argEventData);
  /// <summary>
  /// Returns the primitive interface where Replicate returns the contained-object interface, with
  /// the same copy-mode argument.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

  /// <summary>
  /// The viewable object id is returned by value.
  /// </summary>
  RT_PCB.TViewableObjectID GetState_ViewableObjectID();
  /// <summary>
  /// SetState_Default takes no argument. Whatever values it applies come from the implementation.
  /// </summary>
  void SetState_Default();

  /// <summary>
  /// The location is available both as a point wrapper and as separate x and y ints. These are five
  /// distinct slots: two getters, the combined setter and two setters.
  /// </summary>
  RT_PCB.TCoordPointWrapper GetState_Location();

  /// <summary>
  /// Getstate_x and the related members use a lower-case "state". The COM slot ignores names, but
  /// managed callers must match this exact spelling.
  /// </summary>
  int Getstate_x();
  int Getstate_y();
  void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
  void Setstate_x(int argx);
  void Setstate_y(int argy);

  /// <summary>
  /// The hit test takes the point as two ints and returns a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_StrictHitTest(int argHitX, int argHitY);
  /// <summary>
  /// ViolationCount returns a plain int, independent of the container returned by
  /// GetOperState_Violations as far as the signature shows.
  /// </summary>
  int ViolationCount();
  /// <summary>
  /// Each of these rectangle getters fills four ref ints in the order low X, low Y, high X, high Y.
  /// Only the OnLayer variant also returns a bool, so the caller must check it before using the
  /// values.
  /// </summary>
  void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
  /// <summary>
  /// The object-id string arrives as a caller-owned BSTR, like every string result here.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_ObjectIDString();
  /// <summary>
  /// Import_FromUser takes the graphical interface as a bare IUnknown object and returns a change
  /// scope. Import_FromUser_Execute has the same shape and sits between the parameterless
  /// PreProcess and PostProcess slots.
  /// </summary>
  RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
  void Import_FromUser_PreProcess();
  RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
  void Import_FromUser_PostProcess();
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsHidden();
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsFreePrimitive();
  /// <summary>
  /// RepositionInSpatialTree takes no arguments, so any tree it touches is reached from the
  /// object's own state.
  /// </summary>
  void RepositionInSpatialTree();
  /// <summary>
  /// SetState_XSizeYSize returns a one-byte bool despite its setter name.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool SetState_XSizeYSize();
  void SetState_LayersUsed();
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsRedundent();
  /// <summary>
  /// Primary-warehouse registration and cancellation take no board, while the spatial pair takes
  /// the board as a primitive interface.
  /// </summary>
  void On_RegisterWithPrimaryWarehouse();
  void On_CancelPrimaryWarehouseRegistration();
  void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  /// <summary>
  /// The collection is passed by ref, so the callee can hand back a different interface pointer
  /// than the one passed in. Callers must use the variable after the call, not a copy taken before
  /// it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
  /// <summary>
  /// The InRect variants also take a rectangle wrapper by value to limit the fill.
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
  /// ClosestHotSpot and ClosestAnchor_Coord take the query point by value and write the result
  /// point through two ref ints. Their bool result tells the caller whether those outputs are
  /// meaningful.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
  [return: MarshalAs(UnmanagedType.I1)]
  bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
  /// <summary>
  /// ClosestAnchor_Index writes one anchor index, and AnchorIndexToCoord maps such an index back to
  /// a coordinate pair.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
  [return: MarshalAs(UnmanagedType.I1)]
  bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
  /// <summary>
  /// The highlight, connectivity and show/hide methods take no arguments and return nothing. Their
  /// effects are visible only through other state.
  /// </summary>
  void HighLight();
  void ConnectivelyInValidate();
  void HideNetConnects();
  void ShowNetConnects();
  void HideNetJumpers();
  void ShowNetJumpers();
  /// <summary>
  /// SetState_FromParameters and PrepareForParametricPlacement read a shared parameter list and
  /// return a one-byte bool result.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  [return: MarshalAs(UnmanagedType.I1)]
  bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  /// <summary>
  /// Move and rotate methods take coordinates as ints and angles as doubles. FreeRotate takes only
  /// a point, while SetState_RotateAroundXY takes a centre and an angle.
  /// </summary>
  void FreeRotate(int argx, int argy);
  void MoveByXY(int argx, int argy);
  void FastMoveByXY(int argx, int argy);
  void MoveToXY(int argx, int argy);
  void SetState_RotateBy(double argRotationAngle);
  /// <summary>
  /// The swap-to-other-side and mirror methods share the same parameter shape: an int axis plus a
  /// mirror-operation enum.
  /// </summary>
  void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
  void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
  void SetState_SwapLayerPairs();
  void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
  /// <summary>
  /// The drag test takes a point as two ints and returns a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_DragTest(int argPntX, int argPntY);
  /// <summary>
  /// The identifier, descriptor, detail, handle and short-descriptor strings are separate BSTR
  /// results, each owned by the caller once returned.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_Identifier();
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_DescriptorString();
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_DetailString();
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_Handle();
  /// <summary>
  /// MaskIsDefinedOnLayer takes the layer wrapper by value.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
  void ResetIndex();
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_ShortDescriptorString();
  /// <summary>
  /// Import and export come in versioned pairs: unversioned, 4, 6 and 7 here, and 3 after
  /// RequiredParamterSpace. The Version3 export alone returns a bool, so a caller must check that
  /// result while the other exports report nothing.
  /// </summary>
  void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  /// <summary>
  /// RequiredParamterSpace returns a plain int and sits between the Version7 and Version3 pairs in
  /// the slot order.
  /// </summary>
  int RequiredParamterSpace();
  void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  [return: MarshalAs(UnmanagedType.I1)]
  bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


  /// <summary>
  /// ApplyPadTransformation returns a primitive interface and takes one bool.
  /// RevertPadTransformation takes no arguments and returns nothing.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
  void RevertPadTransformation();
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsRoom();
  /// <summary>
  /// These two "UseOwner" getters return an object id and a one-byte bool.
  /// </summary>
  RT_PCB.TObjectId GetState_ObjectIdUseOwner();
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_LockedUseOwner();
  /// <summary>
  /// MaskExpansion and HasMaskExpansion both take the mask layer by value. The first returns the
  /// amount as an int, the second only a one-byte bool.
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
  /// [In] applies only to the container pointer. The callee receives the caller's container object
  /// and can fill it through its own methods, which is how results come back from a method whose
  /// return value is just a bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
  /// <summary>
  /// GetTouchedPadVia passes its container the same way, with a layer wrapper, and returns nothing.
  /// </summary>
  void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
  /// <summary>
  /// SetState_Board takes the board as a primitive interface.
  /// </summary>
  void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  /// <summary>
  /// The Calculated getters return ints, except the topology and plane-connect-style enums and the
  /// paste-mask-enabled bool. None has a setter.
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
  /// These two convert between an int expansion and a double percentage on a given layer. They are
  /// separate slots, so a round trip only returns the starting value if the implementation makes
  /// the two agree.
  /// </summary>
  int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
  double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

  /// <summary>
  /// From here to IsElectricalPrim, most flags are one-byte bool getter/setter pairs in adjacent
  /// slots. IsGroup and IsSmartUnion have no setter.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_Selected();
  void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
  /// <summary>
  /// SetSelectedBitField and SetProperty_Selected take the same bool but are two slots.
  /// </summary>
  void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
  [return: MarshalAs(UnmanagedType.I1)]
  bool DisplayOnHiddenLayers();
  [return: MarshalAs(UnmanagedType.I1)]
  bool PrimUsed();
  void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
  [return: MarshalAs(UnmanagedType.I1)]
  bool DRCError();
  /// <summary>
  /// The DRC-error flag is read by DRCError but written by SetRealTimeDRCError; the names differ,
  /// but the pair is adjacent.
  /// </summary>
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
  /// <summary>
  /// Tenting, paste and both test-point kinds have separate Top and Bottom flags. Each has its own
  /// getter/setter pair.
  /// </summary>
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
  /// <summary>
  /// IsElectricalPrim has only a getter.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsElectricalPrim();
  /// <summary>
  /// IsSaveable checks against a required file-format version enum passed by value.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
  /// <summary>
  /// The highlight colour is a 32-bit unsigned value.
  /// </summary>
  uint GetHighLightColor();
  /// <summary>
  /// The logical net, component and polygon are returned as the group interface, and the
  /// differential pair as the primitive interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetLogicalNet();
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetLogicalComponent();

  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IGroupImplementation GetLogicalPolygon();
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
  /// <summary>
  /// The board origin is read as two separate ints.
  /// </summary>
  int GetBoardOriginX();
  int GetBoardOriginY();
  [return: MarshalAs(UnmanagedType.I1)]
  bool DrawUsingViolationColor();
  /// <summary>
  /// HandleNeeded returns a one-byte bool. CreateHandle and DestroyHandle take and return nothing.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool HandleNeeded();
  void CreateHandle();
  void DestroyHandle();
  void ResetUniqueIds();
  void ResetGuids();
  /// <summary>
  /// SetState_Preview takes eight values: a one-byte enable flag, a uint colour, a float opacity,
  /// two ints and three floats, all by value and in this order.
  /// </summary>
  void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
  /// <summary>
  /// The net list container is filled through its own methods, since [In] only covers the interface
  /// pointer.
  /// </summary>
  void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
  void SwapAssemblyTestPoint();
  void SwapFabricationTestPoint();

  void SwapTenting();
  /// <summary>
  /// IsEqualTo compares against another primitive passed as an interface pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  [return: MarshalAs(UnmanagedType.I1)]
  bool HasOwnPropertiesDialog();
  /// <summary>
  /// The forbidden layer set is returned as an interface pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  RT_PCB.IPCB_LayerSet GetForbiddenLayers();
  RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
  /// <summary>
  /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte bool.
  /// TryReplaceLayerByLayer returns nothing and takes the board first rather than last, so its
  /// argument order differs from the other two.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  [return: MarshalAs(UnmanagedType.I1)]
  bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
  void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
  /// <summary>
  /// Returns the geometric data-model primitive, a different interface from
  /// GetProperty_DMPrimitive.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
  /// <summary>
  /// InKeepoutRestriction takes a restriction set by value and returns a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
  void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsSplitPlaneRegion();
  void SetKeepoutIfPrimOnKeepOutLayer();

  /// <summary>
  /// HelpObjectIDStrings returns one caller-owned BSTR.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string HelpObjectIDStrings();
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsData3DDefined();

  /// <summary>
  /// NewSharedUnion takes no arguments, and NeedsToProcessSharedUnion returns a one-byte bool.
  /// </summary>
  void NewSharedUnion();
  [return: MarshalAs(UnmanagedType.I1)]
  bool NeedsToProcessSharedUnion();

  /// <summary>
  /// ExpandPrimitive hands a procedure interface to the implementation, which can call back through
  /// it.
  /// </summary>
  void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
  void HandleBeforeClear();
  void HandleClear();

  void Import_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
  void Export_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

  /// <summary>
  /// Both keepout conversions return a one-byte bool and take no arguments.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ConvertToKeepoutPrim();
  [return: MarshalAs(UnmanagedType.I1)]
  bool ConvertKeepoutToPrim();

  /// <summary>
  /// SetKeepoutPrimDefaultValues takes the restriction set by value.
  /// </summary>
  void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsPrimitiveInKeepoutRestriction([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  /// <summary>
  /// X1, X2, Y1 and Y2 each have a getter and setter. Height and width have only getters, so size
  /// changes go through the corner setters or SetState_NativeRectangle.
  /// </summary>
  int GetProperty_X1();
  void SetProperty_X1([In] int argValue);
  int GetProperty_X2();
  void SetProperty_X2([In] int argValue);
  int GetProperty_Y1();
  void SetProperty_Y1([In] int argValue);
  int GetProperty_Y2();
  void SetProperty_Y2([In] int argValue);
  /// <summary>
  /// Area and rotation are doubles with getter/setter pairs.
  /// </summary>
  double GetProperty_Area();
  void SetProperty_Area([In] double argValue);
  double GetProperty_Rotation();
  void SetProperty_Rotation([In] double argValue);
  int GetProperty_RectHeight();
  int GetProperty_RectWidth();
  /// <summary>
  /// SetState_NativeRectangle takes the corners by value, while GetState_NativeRectangle writes
  /// them through four ref ints, in the same low X, low Y, high X, high Y order.
  /// </summary>
  void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);
  void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  /// <summary>
  /// The union type, size and alignment are value types. Alignment has no setter in this block; its
  /// setter is SetState_Alignment further down.
  /// </summary>
  RT_PCB.TSmartUnionObjectType GetProperty_UnionType();
  void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);
  RT_PCB.TCoordPointWrapper GetProperty_Size();
  void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);
  /// <summary>
  /// Returns the container of member primitives as a shared interface pointer, so callers see later
  /// changes through it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_ShowUnionShape();
  void SetProperty_ShowUnionShape([In, MarshalAs(UnmanagedType.I1)] bool argValue);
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
  /// <summary>
  /// The rotation handle offset is an int.
  /// </summary>
  int GetProperty_RotationHandleOffset();
  void SetProperty_RotationHandleOffset([In] int argValue);
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_AutoDeregisterable();
  void SetProperty_AutoDeregisterable([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The placeholder location is a point wrapper passed by value both ways.
  /// </summary>
  RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();
  void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_Mirror();
  void SetProperty_Mirror([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// GetState_RotationCenter has two overloads in separate slots. This struct-returning one comes
  /// first, and the two-ref-int one appears further down.
  /// </summary>
  RT_PCB.TCoordPointWrapper GetState_RotationCenter();
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_SharedPrimitives();
  /// <summary>
  /// DoDraw takes the board as a primitive interface. Invalidate and Refresh take nothing.
  /// </summary>
  void DoDraw([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  void Invalidate();
  void Refresh();
  /// <summary>
  /// AddLine takes two end points, a line width and a one-byte relative flag, and returns the
  /// created track as an interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Trackobj_intf.ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [MarshalAs(UnmanagedType.I1)] bool argRelative);
  /// <summary>
  /// AddArc takes a centre, a radius, a width and two double angles.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Arcobj_intf.IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);
  /// <summary>
  /// The three AddText overloads occupy three consecutive slots. The second and third pass the text
  /// size by ref, so the wrapper is copied in and written back. The second adds explicit width and
  /// height ints, and the third adds a bold flag after the do-not-draw flag.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Textobj_intf.ITextImplementation AddText([In] RT_PCB.TCoordRectWrapper argRect, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);
  [return: MarshalAs(UnmanagedType.Interface)]
  Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In, MarshalAs(UnmanagedType.BStr)] string argString, [In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, int argTextWidth, int argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);
  [return: MarshalAs(UnmanagedType.Interface)]
  Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In, MarshalAs(UnmanagedType.BStr)] string argString, [In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)] bool argIsBold);
  /// <summary>
  /// The two CalculateTextRect overloads are separate slots: one measures an existing text object,
  /// the other a location, a string and a template.
  /// </summary>
  RT_PCB.TCoordRectWrapper CalculateTextRect([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);
  RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
  /// <summary>
  /// CreateText takes the same location, value and template arguments as the second
  /// CalculateTextRect overload but returns a text interface.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);
  void FreePrimitives();
  /// <summary>
  /// Group-warehouse registration and cancellation each take the primitive concerned.
  /// RegisterOnBoard and UnRegisterFromBoard each take the board.
  /// </summary>
  void RegisterWithGroupWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  void CancelGroupWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
  void RegisterOnBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
  void UnRegisterFromBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

  RT_PCB.TCoordPointWrapper GetState_BasePoint();
  [return: MarshalAs(UnmanagedType.Interface)]
  Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();
  /// <summary>
  /// NotifyPrimitiveMove passes the move as two ints together with the moved primitive.
  /// </summary>
  void NotifyPrimitiveMove(int argx, int argy, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  /// <summary>
  /// The primitives-locked flag has a setter here and a getter in the next slot.
  /// </summary>
  void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);
  [return: MarshalAs(UnmanagedType.I1)]
  bool  GetState_PrimitivesLocked();
  /// <summary>
  /// GetState_RotationHandle has three overloads in three consecutive slots: a struct return, one
  /// point through two ref ints, and two points through four ref ints.
  /// </summary>
  RT_PCB.TCoordPointWrapper GetState_RotationHandle();
  void  GetState_RotationHandle(ref int argPntX, ref int argPntY);
  void  GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);
  void GetState_RotationCenter(ref int argPntX, ref int argPntY);

  #region Serialization
  /// <summary>
  /// FromString receives a caller-owned BSTR, so the implementation must copy whatever it keeps.
  /// </summary>
  void  FromString([In, MarshalAs(UnmanagedType.BStr)] string argStr);
  #endregion

  void UpdateDynamicDrawPrimitives();
  void MoveByPlaceHolder();
  void UpdateBoundingRect();
  /// <summary>
  /// GetState_Valid returns a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_Valid();
  void SetState_Alignment([In] RT_PCB.TSmartUnionAlignmentType argValue);
  int GetState_MaxHeight();
  /// <summary>
  /// IsAccessible takes an editing-action enum by value.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsAccessible(RT_PCB.TEditingAction argAction);
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsClearAllowedFor([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsRigid();
  /// <summary>
  /// Owns compares the given primitive against this object's membership and returns a one-byte
  /// bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool Owns([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  void RebuildAfterLoad();
  /// <summary>
  /// EnumObjects passes a callback interface that the implementation calls back into. The one-byte
  /// flag comes before it.
  /// </summary>
  void EnumObjects([MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions, [In, MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);
  void DeleteObjectsFromUnion();
  void CollectObjectsToUnionFromBoard();
  [return: MarshalAs(UnmanagedType.I1)]
  bool AllowSelectPrimsInUnion();
  /// <summary>
  /// ExplodeToPrimtives takes a one-byte bool controlling the union reset.
  /// </summary>
  void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);
  /// <summary>
  /// The two PlaceInSelection overloads differ only in the interface type of their argument. COM
  /// cannot choose between them at run time, so the managed compiler picks the slot from the static
  /// type.
  /// </summary>
  void PlaceInSelection([In, MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);
  void PlaceInSelection([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
  void RemoveFromSelection([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);
  /// <summary>
  /// IsPrimitiveValidForUnion returns a one-byte bool for the given primitive.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsPrimitiveValidForUnion([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
  [return: MarshalAs(UnmanagedType.I1)]
  bool EditingHandlesEnabled();
  /// <summary>
  /// The polygonal shape is exchanged as an interface pointer, so the setter shares the caller's
  /// object.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_PolyShape();
  void SetProperty_PolyShape([In, MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argValue);
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_IsDefiningArea();
  void SetProperty_IsDefiningArea([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_IsConstrainArea();
  void SetProperty_IsConstrainArea([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The need-rebuild flag has a getter/setter pair, separate from RebuildAfterLoad and
  /// RebuildAfterUpdate.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_NeedRebuild();
  void SetProperty_NeedRebuild([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The flood options object has only a getter. Changes are made through the returned interface
  /// itself.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ViaStitching_Options_intf.IViaStitchFloodOptionsImplementation GetProperty_Options();
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_UsedImprovedRebuild();
  void SetProperty_UsedImprovedRebuild([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  /// <summary>
  /// The geometric polygon is exchanged as an interface pointer in both directions.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  RT_PCB.IPCB_GeometricPolygon GetState_GeometricPolygon();
  void SetState_GeometricPolygon([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argPolygon);
  /// <summary>
  /// This parameter uses UnmanagedType.Bool, a four-byte Win32 BOOL, unlike the one-byte I1 used
  /// elsewhere. The native side must read four bytes here.
  /// </summary>
  void RebuildAfterUpdate([In, MarshalAs(UnmanagedType.Bool)] bool argShowPrompt);
  /// <summary>
  /// SerializeAreaShape returns the area shape as a caller-owned BSTR, and DeserializeAreaShape
  /// takes the same kind of string back.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string SerializeAreaShape();
  void DeserializeAreaShape([In, MarshalAs(UnmanagedType.BStr)] string argData);
}
