/*
 * Declares a COM-visible, IUnknown-based interface for one primitive object, combining geometry,
 * mask, keepout, selection, persistence and grouped-primitive operations in a single early-bound
 * vtable. The CLR assigns vtable slots in declaration order, after IUnknown's three slots, and
 * QueryInterface finds the interface by the GUID on the declaration. The marshaling attributes fix
 * the native shape of every call: booleans travel as one byte, strings as BSTRs, object references
 * as interface pointers, and nint values as raw pointer-sized handles. Coordinates and rectangles
 * come back either as wrapper values or through groups of ref int parameters that the callee
 * writes.
 */
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using Arcobj_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using PrimitiveEnumCallBack_intf;
using RectObj_intf;
using RT_ParameterList;
using RT_PCB;
using System;
using System.Runtime.InteropServices;
using Textobj_intf;
using Trackobj_intf;
using TSelectedObjectsClass_intf;

#nullable disable
namespace SmartUnionObject_intf;

/// <summary>
/// The GUID is the interface ID that QueryInterface and native callers bind to. Inserting, removing
/// or reordering members below shifts every later slot and breaks native code compiled against the
/// current layout, so new members belong at the end. InterfaceIsIUnknown leaves out IDispatch, so
/// callers cannot invoke members late-bound by name. For COM interop the CLR builds this vtable
/// from the members declared in this body only. The base interfaces in the list serve managed casts
/// and do not add slots here.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1123acc8-d379-5b23-adad-62d920f576fa")]
public interface ISmartUnionObjectImplementation : 
  IRectangularPrimitiveImplementation,
  IKeepoutPrimitiveImplementation,
  IPrimitiveImplementation,
  IContainedObjectImplementation,
  IBaseImplementation
{
  /// <summary>
  /// nint passes a pointer-sized integer through unchanged. The marshaler does not allocate, free
  /// or reference-count whatever it refers to, so the two sides of the call manage its lifetime.
  /// Each member's native form returns an HRESULT with any managed return value as the last out
  /// parameter. An exception thrown by a managed implementation reaches native callers as a failure
  /// HRESULT, and a failure HRESULT from a native implementation reaches managed callers as an
  /// exception.
  /// </summary>
  nint GetOrCreateNativeWrapper();

  void SetNativeWrapper(nint argValue);

  /// <summary>
  /// The return is typed as object but marshaled as an interface pointer. The runtime wraps a
  /// native pointer in a runtime callable wrapper, and a null pointer comes back as null.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  object GetOrCreateManagedWrapper();

  /// <summary>
  /// When a managed object is passed here, the runtime hands native code a COM callable wrapper for
  /// it. Null marshals as a null interface pointer, and #nullable disable means the signature
  /// states no null contract.
  /// </summary>
  void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

  /// <summary>
  /// UnmanagedType.I1 sends the bool as a single byte, zero for false and nonzero for true. Without
  /// the attribute, a bool on a COM interface method defaults to a two-byte VARIANT_BOOL and would
  /// no longer match a native signature that expects one byte. The same reasoning covers every I1
  /// bool in this interface.
  /// </summary>
  void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

  /// <summary>
  /// A nonnull pointer comes back wrapped so that it can be used as IContainedObjectImplementation.
  /// A null pointer comes back as null.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IContainedObjectImplementation GetProperty_LastState();

  /// <summary>
  /// The quadtree node travels as an opaque nint. Managed code can store it and pass it back, but
  /// cannot read through it without unsafe code.
  /// </summary>
  nint GetProperty_vQuadTreeNode();

  void SetProperty_vQuadTreeNode([In] nint argValue);

  /// <summary>
  /// This slot and Replicate_IPrimitiveImplementation further down both take a TCopyMode, but they
  /// return different interface types and occupy separate slots.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

  /// <summary>
  /// [In] on argP means only the pointer goes into the call and nothing is marshaled back. Any
  /// change takes place on the object behind argP.
  /// </summary>
  void CopyTo(
    [In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP,
    TCopyMode argCopyMode);

  void PushSelfOnly();

  /// <summary>
  /// PushState, PopState and ClearLastState are separate slots. Nothing in these declarations
  /// enforces that pushes and pops are paired or called in order.
  /// </summary>
  void PushState(TCopyMode argCopyMode);

  void PopState();

  void ClearLastState();

  /// <summary>
  /// Each ref int is marshaled as an int pointer in both directions. C# requires the caller to
  /// initialize all four variables, for example to 0, before the call, and the callee may read them
  /// and overwrite them. The interface itself puts no check on whether Low is at or below High.
  /// </summary>
  void GetState_BoundingRectangle(
    ref int argLowX,
    ref int argLowY,
    ref int argHighX,
    ref int argHighY);

  /// <summary>
  /// This member returns a TCoordRectWrapper by value, so the caller has nothing to initialize. It
  /// is a separate slot from the ref-int form above it.
  /// </summary>
  TCoordRectWrapper Get_BoundingRectangle();

  void InitAfterCreation();

  /// <summary>
  /// The two InitAfterCreation overloads are distinct slots, and the parameterless one comes first.
  /// Swapping the declarations would change which native entry point each managed overload binds
  /// to.
  /// </summary>
  void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetInstance_OwnerBoard();

  void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  /// <summary>
  /// System.Guid is a blittable 16-byte structure, so it crosses the boundary by value without
  /// conversion.
  /// </summary>
  Guid GetGuid();

  void SetGuid([In] Guid argGuid);

  /// <summary>
  /// The three setters take 16-, 8- and 16-bit values, and the getters further down return the same
  /// widths. A wider value must be cast first, and an unchecked cast truncates it. For example,
  /// (byte)0x1FF passes 0xFF to SetBitField2.
  /// </summary>
  void SetBitField1(ushort argMask);

  void SetBitField2(byte argMask);

  void SetBitField3(ushort argMask);

  /// <summary>
  /// The signature accepts any int index, including negative ones. Any range limit belongs to the
  /// implementation.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_InSelectionMemory(int argMemoryIndex);

  void SetProperty_InSelectionMemory(
    int argMemoryIndex,
    [MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_IsPreRoute();

  void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// DanglingEnd1 and DanglingEnd2 declare both getters before both setters. Slot order follows
  /// declaration order rather than get/set pairing, so moving one of them changes the native
  /// layout.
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
  /// The layer kind map crosses as an interface pointer in both directions. The setter passes [In]
  /// only, so the callee receives the pointer and nothing comes back.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IMechanicalLayerKindMap GetState_LayerKindMap();

  void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

  ushort GetBitField1();

  byte GetState_BitField2();

  ushort GetState_BitField3();

  int GetState_IndexForSave();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_InDRCCheck();

  /// <summary>
  /// LocalUniqueID is unsigned 32-bit. Converting it to int with an unchecked cast turns values
  /// above 2147483647 negative, for example 4294967295 becomes -1.
  /// </summary>
  uint GetState_LocalUniqueID();

  /// <summary>
  /// vIndex and vTag are 16-bit unsigned, so they hold 0 to 65535 and the setters cannot receive
  /// anything larger without a truncating cast.
  /// </summary>
  ushort GetState_vIndex();

  ushort GetState_vTag();

  void SetState_IndexForSave([In] int argValue);

  void SetState_vIndex([In] ushort argValue);

  void SetState_vTag([In] ushort argValue);

  void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The Direct mask accessors here and the plain ones further down are separate slots with
  /// matching types. The interface does not state how their values relate.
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

  int GetState_PasteMaskExpansion();

  int GetState_PasteMaskManualExpansion();

  TMaskExpansionMode GetState_PasteMaskExpansionMode();

  int GetState_SolderMaskExpansion();

  int GetState_SolderMaskManualExpansion();

  TMaskExpansionMode GetState_SolderMaskExpansionMode();

  /// <summary>
  /// These setters omit [In] on their int and enum arguments. For by-value value types [In] is
  /// already the default, so marshaling is the same either way.
  /// </summary>
  void SetState_PasteMaskExpansion(int argValue);

  void SetState_PasteMaskManualExpansion(int argValue);

  void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

  void SetState_SolderMaskExpansion(int argValue);

  void SetState_SolderMaskManualExpansion(int argValue);

  void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

  /// <summary>
  /// The seven Enabled getters come first and the seven setters follow in the same order. Each one
  /// is its own one-byte-bool slot.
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
  /// The returned BSTR is converted to a managed string, and the marshaler then frees the native
  /// BSTR, which is how COM hands ownership of returned strings to the caller. A null managed
  /// string passed to the setter marshals as a null BSTR pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetProperty_UniqueID();

  void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_DrawAsPreview();

  void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The propagation delay crosses as an 8-byte IEEE double, with no conversion.
  /// </summary>
  double GetState_PropagationDelay();

  void SetState_PropagationDelay([In] double argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_IsEmbeddedComponentCavity();

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetState_PadOwner();

  void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  TObjectId GetInstance_ObjectID();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetQueuedForRedraw();

  void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// TV7_LayerWrapper is passed and returned by value, so the callee works on a copy of the
  /// caller's value.
  /// </summary>
  TV7_LayerWrapper GetInstance_Layer();

  void SetInstance_Layer(TV7_LayerWrapper argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetIsModified();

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

  void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  double GetState_PasteMaskPercent();

  void SetState_PasteMaskPercent([In] double argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_PasteMaskManualUsePercent();

  void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  double GetState_PasteMaskManualPercent();

  void SetState_PasteMaskManualPercent([In] double argValue);

  /// <summary>
  /// IsModifying is read and written as a one-byte bool. This setter has no [In] attribute, which
  /// for a by-value bool does not change marshaling.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetOperState_IsModifying();

  void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// The selection memory flags fit in one byte, and SetOperState_SelectionMemoryFlags takes
  /// exactly eight bits.
  /// </summary>
  byte GetOperState_SelectionMemoryFlags();

  void SetOperState_SelectionMemoryFlags(byte argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetOperState_BackConnectedPrim();

  void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

  void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  /// <summary>
  /// ConnectiveNode, like FFPGAPin further down, is an opaque pointer-sized value that the
  /// marshaler passes through unchanged.
  /// </summary>
  nint GetOperState_ConnectiveNode();

  void SetOperState_ConnectiveNode(nint argValue);

  uint GetOperState_PreviewColor();

  void SetOperState_PreviewColor(uint argValue);

  /// <summary>
  /// The preview opacity is a 4-byte single-precision float, so a double must be narrowed, which
  /// can round it, before it is passed.
  /// </summary>
  float GetOperState_PreviewOpacity();

  void SetOperState_PreviewOpacity(float argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetOperState_vPolygon();

  void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetOperState_vComponent();

  void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetOperState_vCoordinate();

  void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetOperState_vDimension();

  void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetOperState_vLibComponent();

  void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

  nint GetOperState_FFPGAPin();

  void SetOperState_FFPGAPin(nint argValue);

  int GetOperState_SubPolyIndex();

  void SetOperState_SubPolyIndex(int argValue);

  /// <summary>
  /// The timestamps are unsigned 32-bit. Unchecked subtraction wraps around instead of going
  /// negative, for example 5u - 10u gives 4294967291.
  /// </summary>
  uint GetOperState_DeletionTimestamp();

  void SetOperState_DeletionTimestamp(uint argValue);

  uint GetOperState_TouchTimestamp();

  void SetOperState_TouchTimestamp(uint argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IContainerImplementation GetOperState_Violations();

  void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPCB_SharedUnion GetOperState_vSharedUnion();

  void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetOperState_SharedUnionOwner();

  void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  /// <summary>
  /// VNext, VPrev and VTail have their three getters first, then GetProperty_3DData, then the three
  /// setters. Slot positions follow that exact sequence.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetProperty_VNext();

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetProperty_VPrev();

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetProperty_VTail();

  [return: MarshalAs(UnmanagedType.Interface)]
  I3DDataImplementation GetProperty_3DData();

  void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetOperState_vNet();

  void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

  int GetOperState_UnionIndex();

  void SetOperState_UnionIndex(int argValue);

  uint GetOperState_CreationTimestamp();

  void SetOperState_CreationTimestamp(uint argValue);

  TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

  void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Get_KeepoutEnabled();

  /// <summary>
  /// ExpressionResults_Get returns two separate values. The return bool and the out bool are
  /// unrelated as far as the signature goes. Because the parameter is out, the caller need not
  /// initialize it, and the callee's value is marshaled back.
  /// </summary>
  void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

  [return: MarshalAs(UnmanagedType.I1)]
  bool ExpressionResults_Get(
    int argExpressionIndex,
    [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

  /// <summary>
  /// ExpressionResults_Clear reports a bool result. Set, by contrast, is void and reports failure
  /// only through an exception.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ExpressionResults_Clear();

  void SwapLayerPairsForCustomMaskLayers();

  void Export_ToParameters_CustomPadShape(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Import_FromParameters_CustomPadShape(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  /// <summary>
  /// Init takes the same IPCBDM_Primitive argument as one InitAfterCreation overload, but it is a
  /// different slot with its own entry point.
  /// </summary>
  void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

  /// <summary>
  /// BeginModify and the End, Cancel and Check variants below each have their own slot. Nothing in
  /// these declarations enforces that a begin is followed by an end or a cancel.
  /// </summary>
  void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

  /// <summary>
  /// The event data is an opaque nint handed to the callee unchanged. Whatever it points to must
  /// stay valid for the duration of the call.
  /// </summary>
  void EndModify([In] nint argEventData);

  void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void EndCancelModify(
    [In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
    [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

  void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void CheckEndOrCancelModify(
    [In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
    [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

  void CheckEndModify([In] nint argEventData);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

  TViewableObjectID GetState_ViewableObjectID();

  void SetState_Default();

  TCoordPointWrapper GetState_Location();

  /// <summary>
  /// Getstate_x and Setstate_x use a lowercase s. C# names are case-sensitive, so managed callers
  /// must match this spelling, while native callers bind by slot and are unaffected.
  /// </summary>
  int Getstate_x();

  int Getstate_y();

  void SetState_Location([In] TCoordPointWrapper argLocation);

  void Setstate_x(int argx);

  void Setstate_y(int argy);

  /// <summary>
  /// The hit test takes a point as two ints by value and answers with a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_StrictHitTest(int argHitX, int argHitY);

  int ViolationCount();

  /// <summary>
  /// These bounding-rectangle variants share the four-ref-int shape. Each needs initialized
  /// variables and may overwrite all four.
  /// </summary>
  void GetState_BoundingRectangle_ForJumping(
    ref int argLowX,
    ref int argLowY,
    ref int argHighX,
    ref int argHighY);

  void GetState_BoundingRectangleForSelection(
    ref int argLowX,
    ref int argLowY,
    ref int argHighX,
    ref int argHighY);

  void GetState_BoundingRectangleChildren(
    ref int argLowX,
    ref int argLowY,
    ref int argHighX,
    ref int argHighY);

  void GetState_BoundingRectangleForPainting(
    ref int argLowX,
    ref int argLowY,
    ref int argHighX,
    ref int argHighY);

  void GetState_BoundingRectangleWithSolderMask(
    ref int argLowX,
    ref int argLowY,
    ref int argHighX,
    ref int argHighY);

  /// <summary>
  /// This variant adds a layer value and a bool result. The signature does not say whether the refs
  /// are written when it returns false, so callers should keep the values they initialized.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_BoundingRectangle_OnLayer(
    TV7_LayerWrapper argL,
    ref int argLowX,
    ref int argLowY,
    ref int argHighX,
    ref int argHighY);

  [return: MarshalAs(UnmanagedType.BStr)]
  string GetState_ObjectIDString();

  /// <summary>
  /// The graphical interface argument is declared as object but marshaled as an interface pointer.
  /// Import_FromUser and Import_FromUser_Execute share that parameter and return a TChangeScope,
  /// while the PreProcess and PostProcess slots take no arguments.
  /// </summary>
  TChangeScope Import_FromUser(
    [In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

  void Import_FromUser_PreProcess();

  TChangeScope Import_FromUser_Execute(
    [In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

  void Import_FromUser_PostProcess();

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsHidden();

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsFreePrimitive();

  void RepositionInSpatialTree();

  /// <summary>
  /// Despite the Set prefix, this member returns a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool SetState_XSizeYSize();

  void SetState_LayersUsed();

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsRedundent();

  void On_RegisterWithPrimaryWarehouse();

  void On_CancelPrimaryWarehouseRegistration();

  void On_RegisterWithSpatialWarehouse(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  void On_CancelSpatialWarehouseRegistration(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  /// <summary>
  /// The collection is passed by ref, so native code receives a pointer to an interface pointer.
  /// The callee may replace the caller's reference, including with null, and the runtime marshals
  /// the possibly changed pointer back.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool FillCoordinateCollection(
    [MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

  /// <summary>
  /// The rect variants take the same ref collection plus a TCoordRectWrapper passed by value.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool FillCoordinateCollectionInRect(
    [MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates,
    [In] TCoordRectWrapper argRect);

  [return: MarshalAs(UnmanagedType.I1)]
  bool FillAnchorCoordinateCollection(
    [MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

  [return: MarshalAs(UnmanagedType.I1)]
  bool FillAnchorCoordinateCollectionInRect(
    [MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates,
    [In] TCoordRectWrapper argRect);

  [return: MarshalAs(UnmanagedType.I1)]
  bool FillCoordinateCollectionForHotspot(
    [MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

  /// <summary>
  /// The location goes in by value, and the hotspot coordinates come back through refs that the
  /// caller must initialize first. The bool result is the only status the signature gives.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

  [return: MarshalAs(UnmanagedType.I1)]
  bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

  /// <summary>
  /// This member returns an anchor index through a ref instead of coordinates. AnchorIndexToCoord
  /// maps an index back to a coordinate pair through two refs.
  /// </summary>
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

  /// <summary>
  /// The parameter list is passed [In] as an interface pointer. The callee can still change the
  /// list through its own methods, because [In] only limits what the marshaler copies back.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  [return: MarshalAs(UnmanagedType.I1)]
  bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void FreeRotate(int argx, int argy);

  void MoveByXY(int argx, int argy);

  void FastMoveByXY(int argx, int argy);

  void MoveToXY(int argx, int argy);

  /// <summary>
  /// The rotation angle is a double, and the move members take int offsets or positions. The
  /// signatures do not state units.
  /// </summary>
  void SetState_RotateBy(double argRotationAngle);

  /// <summary>
  /// SetState_SwapToOtherSide and SetState_Mirror have identical parameter lists but are separate
  /// slots.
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
  /// The versioned import and export members are laid out as 4, 6, 7, then RequiredParamterSpace,
  /// then 3, not in numeric order. Only Export_ToParameters_Version3 returns a bool. A new version
  /// member added anywhere but the end would shift existing slots.
  /// </summary>
  void Import_FromParameters(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Export_ToParameters(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Import_FromParameters_Version4(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Export_ToParameters_Version4(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Import_FromParameters_Version6(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Export_ToParameters_Version6(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Import_FromParameters_Version7(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Export_ToParameters_Version7(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  int RequiredParamterSpace();

  void Import_FromParameters_Version3(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  [return: MarshalAs(UnmanagedType.I1)]
  bool Export_ToParameters_Version3(
    [In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  /// <summary>
  /// The parameter name is spelled argAplyExtendData. The result comes back as an interface
  /// pointer, or as null if the native side returns a null pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation ApplyPadTransformation(
    [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

  void RevertPadTransformation();

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsRoom();

  TObjectId GetState_ObjectIdUseOwner();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_LockedUseOwner();

  /// <summary>
  /// MaskExpansion takes the layer wrapper by value and returns an int. HasMaskExpansion takes the
  /// same argument but returns a one-byte bool.
  /// </summary>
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
  /// The container is passed [In], so only the pointer crosses. The two bools follow as separate
  /// one-byte flags, and since they are adjacent, swapping them still compiles.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool GetTouchingTracksArcs(
    [In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims,
    [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState,
    [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

  /// <summary>
  /// This member reports nothing back directly. Any result would have to show up in the container
  /// passed in.
  /// </summary>
  void GetTouchedPadVia(
    [In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck,
    TV7_LayerWrapper argLayer);

  void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  /// <summary>
  /// Every Calculated getter is read-only here and returns its own type: int, bool, TNetTopology or
  /// TPlaneConnectStyle.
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
  /// These two members convert in opposite directions between a double percentage and an int
  /// expansion on one layer. The int result cannot carry a fraction, so a round trip through both
  /// need not return the original double.
  /// </summary>
  int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

  double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_Selected();

  /// <summary>
  /// SetProperty_Selected and SetSelectedBitField take the same bool but are different slots. The
  /// interface does not say how they differ.
  /// </summary>
  void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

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
  /// MiscFlag1 to MiscFlag3 each have a getter and setter pair, both using one-byte bools.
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
  /// IsSaveable takes a file format version by value and answers with a one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

  uint GetHighLightColor();

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetLogicalNet();

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetLogicalComponent();

  [return: MarshalAs(UnmanagedType.Interface)]
  IGroupImplementation GetLogicalPolygon();

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetLogicalDifferentialPair();

  int GetBoardOriginX();

  int GetBoardOriginY();

  [return: MarshalAs(UnmanagedType.I1)]
  bool DrawUsingViolationColor();

  /// <summary>
  /// HandleNeeded, CreateHandle and DestroyHandle are independent slots. Nothing here ties creation
  /// to destruction.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool HandleNeeded();

  void CreateHandle();

  void DestroyHandle();

  void ResetUniqueIds();

  void ResetGuids();

  /// <summary>
  /// Five of these arguments are floats and two are ints. Adjacent arguments of the same type can
  /// be passed in the wrong order without a compiler error, for example argSX and argSY swapped, so
  /// callers must follow the declared order.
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

  /// <summary>
  /// The net list container is passed [In], and any gathered nets would have to come back through
  /// that container.
  /// </summary>
  void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

  void SwapAssemblyTestPoint();

  void SwapFabricationTestPoint();

  void SwapTenting();

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

  [return: MarshalAs(UnmanagedType.I1)]
  bool HasOwnPropertiesDialog();

  [return: MarshalAs(UnmanagedType.Interface)]
  IPCB_LayerSet GetForbiddenLayers();

  TV7_LayerWrapper DefaultLayerForPlacement();

  /// <summary>
  /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board last,
  /// while TryReplaceLayerByLayer takes the board first and a different map type second. Its
  /// parameter order is reversed.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool TryReplaceLayerByKind(
    [In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,
    TMechanicalLayerKind argKind,
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  [return: MarshalAs(UnmanagedType.I1)]
  bool TryReplaceLayerByKindMap(
    [In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  void TryReplaceLayerByLayer(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard,
    [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

  void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

  [return: MarshalAs(UnmanagedType.Interface)]
  IPCBDM_GeometricPrimitive DMGeometricPrimitive();

  /// <summary>
  /// The restrictions set is passed by value, so the callee works on a copy.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

  void ApplyPadSpecificProperties(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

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

  void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

  void HandleBeforeClear();

  void HandleClear();

  void Import_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  void Export_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

  /// <summary>
  /// The two conversion members take no arguments and report their outcome only through the
  /// one-byte bool they return.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool ConvertToKeepoutPrim();

  [return: MarshalAs(UnmanagedType.I1)]
  bool ConvertKeepoutToPrim();

  void SetKeepoutPrimDefaultValues([In] TKeepoutRestrictionsSet argRestrictions);

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsPrimitiveInKeepoutRestriction(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

  /// <summary>
  /// X1, X2, Y1 and Y2 are plain 32-bit ints. A caller computing X2 - X1 in an unchecked context
  /// wraps when the span exceeds int.MaxValue, for example 2000000000 - (-2000000000) gives
  /// -294967296.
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
  /// The rectangle is set from four by-value ints but read back through four refs, so the getter
  /// needs initialized variables while the setter does not.
  /// </summary>
  void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

  void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

  TSmartUnionObjectType GetProperty_UnionType();

  void SetProperty_UnionType([In] TSmartUnionObjectType argValue);

  TCoordPointWrapper GetProperty_Size();

  void SetProperty_Size([In] TCoordPointWrapper argValue);

  /// <summary>
  /// The primitives container is returned as an interface pointer. The caller works on that object,
  /// not a marshaled copy.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IContainerImplementation GetProperty_Primitives();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_ShowUnionShape();

  void SetProperty_ShowUnionShape([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  TSmartUnionAlignmentType GetProperty_Alignment();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_ExpansionEnabled();

  void SetProperty_ExpansionEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_RotationHandleEnabled();

  void SetProperty_RotationHandleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_UseMiddleHandles();

  void SetProperty_UseMiddleHandles([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  int GetProperty_RotationHandleOffset();

  void SetProperty_RotationHandleOffset([In] int argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_AutoDeregisterable();

  void SetProperty_AutoDeregisterable([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  TCoordPointWrapper GetProperty_PlaceHolderLocation();

  void SetProperty_PlaceHolderLocation([In] TCoordPointWrapper argValue);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetProperty_Mirror();

  void SetProperty_Mirror([In][MarshalAs(UnmanagedType.I1)] bool argValue);

  /// <summary>
  /// GetState_RotationCenter exists twice: here as a wrapper return, and later as two refs. Each
  /// form is a separate slot.
  /// </summary>
  TCoordPointWrapper GetState_RotationCenter();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_SharedPrimitives();

  void DoDraw([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  void Invalidate();

  void Refresh();

  /// <summary>
  /// AddLine takes the two endpoints and width as ints, then a one-byte bool flag last. It returns
  /// the line as an ITrackImplementation pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ITrackImplementation AddLine(
    int argx1,
    int argy1,
    int argx2,
    int argy2,
    int argLineWidth,
    [MarshalAs(UnmanagedType.I1)] bool argRelative);

  /// <summary>
  /// The arc parameter names are spelled argngle1 and argngle2. They are doubles, while center,
  /// radius and width are ints.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  IArcImplementation AddArc(
    int argCx,
    int argCy,
    int argRadius,
    int argLineWidth,
    double argngle1,
    double argngle2);

  /// <summary>
  /// The three AddText overloads are three slots in this order. The rect-based one comes first,
  /// then the one with width and height, then the one ending in two bools.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ITextImplementation AddText(
    [In] TCoordRectWrapper argRect,
    [In][MarshalAs(UnmanagedType.BStr)] string argValue,
    [In][MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate,
    TTextAlignment argAlignment);

  /// <summary>
  /// argTextSize is passed by ref, so the callee can write into the caller's TCoordPointWrapper. In
  /// this overload argTextWidth and argTextHeight come before it.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ITextImplementation AddText(
    int argx1,
    int argy1,
    [In][MarshalAs(UnmanagedType.BStr)] string argString,
    [In][MarshalAs(UnmanagedType.Interface)] ITextImplementation argTextSettings,
    int argTextWidth,
    int argTextHeight,
    ref TCoordPointWrapper argTextSize,
    [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);

  /// <summary>
  /// This overload ends with two adjacent bools, argDoNotDraw and argIsBold. Passing them in the
  /// wrong order still compiles.
  /// </summary>
  [return: MarshalAs(UnmanagedType.Interface)]
  ITextImplementation AddText(
    int argx1,
    int argy1,
    [In][MarshalAs(UnmanagedType.BStr)] string argString,
    [In][MarshalAs(UnmanagedType.Interface)] ITextImplementation argTextSettings,
    ref TCoordPointWrapper argTextSize,
    [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw,
    [MarshalAs(UnmanagedType.I1)] bool argIsBold);

  /// <summary>
  /// The CalculateTextRect overloads either measure an existing text object or measure a location,
  /// string and template. Both return the rect by value.
  /// </summary>
  TCoordRectWrapper CalculateTextRect(
    [In][MarshalAs(UnmanagedType.Interface)] ITextImplementation argText);

  TCoordRectWrapper CalculateTextRect(
    [In] TCoordPointWrapper argLocation,
    [In][MarshalAs(UnmanagedType.BStr)] string argText,
    [In][MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate);

  [return: MarshalAs(UnmanagedType.Interface)]
  ITextImplementation CreateText(
    [In] TCoordPointWrapper argLocation,
    [In][MarshalAs(UnmanagedType.BStr)] string argValue,
    [In][MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate);

  void FreePrimitives();

  void RegisterWithGroupWarehouse(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

  void CancelGroupWarehouseRegistration(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

  void RegisterOnBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  void UnRegisterFromBoard(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

  TCoordPointWrapper GetState_BasePoint();

  [return: MarshalAs(UnmanagedType.Interface)]
  IPrimitiveImplementation GetState_Placeholder();

  /// <summary>
  /// The move offset comes as two ints followed by the primitive as an [In] interface pointer.
  /// </summary>
  void NotifyPrimitiveMove(int argx, int argy, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

  void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_PrimitivesLocked();

  /// <summary>
  /// GetState_RotationHandle has three overloads: one returns a wrapper, one fills two refs, and
  /// one fills four refs. Each needs initialized variables where refs are used.
  /// </summary>
  TCoordPointWrapper GetState_RotationHandle();

  void GetState_RotationHandle(ref int argPntX, ref int argPntY);

  void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);

  void GetState_RotationCenter(ref int argPntX, ref int argPntY);

  /// <summary>
  /// FromString receives its text as an [In] BSTR. The marshaler allocates it for the call and
  /// frees it afterwards.
  /// </summary>
  void FromString([In][MarshalAs(UnmanagedType.BStr)] string argStr);

  void UpdateDynamicDrawPrimitives();

  void MoveByPlaceHolder();

  void UpdateBoundingRect();

  [return: MarshalAs(UnmanagedType.I1)]
  bool GetState_Valid();

  void SetState_Alignment([In] TSmartUnionAlignmentType argValue);

  int GetState_MaxHeight();

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsAccessible(TEditingAction argAction);

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsClearAllowedFor(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

  [return: MarshalAs(UnmanagedType.I1)]
  bool IsRigid();

  [return: MarshalAs(UnmanagedType.I1)]
  bool Owns([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

  void RebuildAfterLoad();

  /// <summary>
  /// The callback is passed as an interface pointer. When a managed object is passed, native code
  /// receives a COM callable wrapper that it can call back into. The bool is a one-byte flag.
  /// </summary>
  void EnumObjects(
    [MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions,
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveEnumCallBack argCallback);

  void DeleteObjectsFromUnion();

  void CollectObjectsToUnionFromBoard();

  [return: MarshalAs(UnmanagedType.I1)]
  bool AllowSelectPrimsInUnion();

  /// <summary>
  /// The method name is spelled ExplodeToPrimtives, and managed callers must use it as written.
  /// </summary>
  void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);

  /// <summary>
  /// PlaceInSelection is overloaded on two interface types. If neither type converts to the other,
  /// a bare null argument is ambiguous and needs a cast.
  /// </summary>
  void PlaceInSelection(
    [In][MarshalAs(UnmanagedType.Interface)] ISelectedObjectsImplementation argSelectionGroup);

  void PlaceInSelection(
    [In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argSelectionGroup);

  /// <summary>
  /// RemoveFromSelection accepts only the IGroupImplementation form, unlike the two
  /// PlaceInSelection overloads above.
  /// </summary>
  void RemoveFromSelection(
    [In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argSelectionGroup);

  /// <summary>
  /// The primitive is checked through an [In] interface pointer, and the answer comes back as a
  /// one-byte bool.
  /// </summary>
  [return: MarshalAs(UnmanagedType.I1)]
  bool IsPrimitiveValidForUnion(
    [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

  [return: MarshalAs(UnmanagedType.I1)]
  bool EditingHandlesEnabled();
}
