/*
 * Declares the COM-visible contract through which COM clients and .NET code call a fill
 * primitive's implementation. It covers geometry, state and flag accessors, mask expansion, layer
 * handling, modification bracketing, parameter import and export, and keepout handling. Every call
 * can cross the managed/COM boundary, so the attributes on each member fix its binary shape: bools
 * travel as one byte, strings as BSTRs, object references as COM interface pointers, and IntPtr
 * values as raw addresses. Because the interface is IUnknown-based, its vtable is built from the
 * methods declared in this body, in declaration order, after the three IUnknown slots. The order
 * of the members below is therefore part of the binary contract, and inserting, removing or
 * reordering a line shifts every later slot.
 */
using System;
using System.Runtime.InteropServices;
using Datalib0_intf;


namespace Fillobj_intf
{
  /// <summary>
  /// ComVisible(true) exposes the interface to COM whatever the assembly default is.
  /// InterfaceIsIUnknown gives it no IDispatch, so clients can only call it through the vtable,
  /// never late-bound by name. The Guid is the interface ID that clients pass to QueryInterface, so
  /// changing it breaks every compiled client. COM interop does not carry interface inheritance
  /// into the vtable: the base list gives managed type compatibility, but the COM slots come only
  /// from the methods declared below.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("42f56032-a98e-5421-89f5-c1b9c88bbe5e")]
  public interface IFillImplementation : RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
  {
    /// <summary>
    /// The IntPtr comes back as a plain pointer-sized value. The marshaler neither owns nor frees
    /// what it points to, so its lifetime is managed outside this call.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);
    /// <summary>
    /// MarshalAs Interface makes the callee return a COM interface pointer, which the runtime wraps
    /// as a managed object; a null pointer arrives as null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    /// <summary>
    /// Marked [In], so the object reference is marshaled to the callee only; reassigning the
    /// parameter inside the callee has no effect on the caller.
    /// </summary>
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// UnmanagedType.I1 sends the bool as a single byte. Without it the default is a four-byte
    /// Win32 BOOL, and both sides must agree on the width or the stack and return values are read
    /// wrongly. The other bool members here carry the same attribute.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// The getter and the setter below exchange the same raw pointer value with no marshaling or
    /// ownership transfer.
    /// </summary>
    IntPtr GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// The target object is passed in as an interface pointer and is written to by the callee; the
    /// copy mode is passed by value.
    /// </summary>
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    void PushSelfOnly();
    void PushState(RT_PCB.TCopyMode argCopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// The four coordinates are passed by reference, so the callee writes its results straight into
    /// the caller's variables. C# requires those variables to be definitely assigned before the
    /// call, and their values flow both ways.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Unlike the ref-int form above, this returns the same kind of bounds as one wrapper struct by
    /// value.
    /// </summary>
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    void InitAfterCreation();
    /// <summary>
    /// This overload takes a separate vtable slot from the parameterless InitAfterCreation above.
    /// Type-library export gives overloaded names decorated forms, so COM clients see two distinct
    /// method names.
    /// </summary>
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The Guid travels as a 16-byte struct by value in both directions.
    /// </summary>
    Guid GetGuid();
    void SetGuid([In] Guid argGuid);
    /// <summary>
    /// The three bit-field setters take masks of different widths: UInt16, byte and UInt16. These
    /// match the return widths of GetBitField1, GetState_BitField2 and GetState_BitField3 further
    /// down, so a mask wider than its slot cannot be passed without an explicit cast that truncates
    /// it.
    /// </summary>
    void SetBitField1(UInt16 argMask);
    void SetBitField2(byte argMask);
    void SetBitField3(UInt16 argMask);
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
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    /// <summary>
    /// This getter and its two neighbours return the bit fields at the same widths that
    /// SetBitField1, SetBitField2 and SetBitField3 accept.
    /// </summary>
    UInt16 GetBitField1();
    byte GetState_BitField2();
    UInt16 GetState_BitField3();
    /// <summary>
    /// The save index is a signed int, while the local unique ID below is unsigned and the index
    /// and tag are 16-bit unsigned. Values must fit those widths across the boundary.
    /// </summary>
    int GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    uint GetState_LocalUniqueID();
    UInt16 GetState_vIndex();
    UInt16 GetState_vTag();
    void SetState_IndexForSave([In] int argValue);
    void SetState_vIndex([In] UInt16 argValue);
    void SetState_vTag([In] UInt16 argValue);
    void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The Direct mask-expansion accessors here and the non-Direct ones further down are separate
    /// members with separate slots. Expansion amounts are ints and modes are passed by value as the
    /// mask-expansion enum.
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
    int GetState_PasteMaskExpansion();
    int GetState_PasteMaskManualExpansion();
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
    int GetState_SolderMaskExpansion();
    int GetState_SolderMaskManualExpansion();
    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
    /// <summary>
    /// These setters omit the [In] attribute that the Direct setters carry. For by-value ints and
    /// enums the marshaling is the same either way.
    /// </summary>
    void SetState_PasteMaskExpansion(int argValue);
    void SetState_PasteMaskManualExpansion(int argValue);
    void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
    void SetState_SolderMaskExpansion(int argValue);
    void SetState_SolderMaskManualExpansion(int argValue);
    void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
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
    /// The string is marshaled as a BSTR. On return the runtime copies the callee's BSTR into a
    /// managed string and frees it, and a null BSTR arrives as null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    /// <summary>
    /// The managed string is copied into a freshly allocated BSTR for the call and freed
    /// afterwards, so the callee must copy it if it needs to keep it.
    /// </summary>
    void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The propagation delay travels as an 8-byte double by value.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The object ID enum is returned by value as its underlying integer.
    /// </summary>
    RT_PCB.TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetQueuedForRedraw();
    void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The layer wrapper struct is passed by value with no MarshalAs attribute, so its layout
    /// follows the struct's own definition.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsModified();
    /// <summary>
    /// The color is returned as a 32-bit unsigned value.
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
    void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Percentages are doubles, while manual expansion amounts elsewhere are ints. A value set
    /// through one form is not converted by this declaration into the other.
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
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The connective node is exchanged as a raw pointer in both directions, with no ownership
    /// transfer.
    /// </summary>
    IntPtr GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(IntPtr argValue);
    /// <summary>
    /// The preview color is a 32-bit unsigned value and the opacity below is a 4-byte float, not a
    /// double.
    /// </summary>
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
    /// Another raw-pointer pair: the marshaler does nothing to keep what it points to alive.
    /// </summary>
    IntPtr GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(IntPtr argValue);
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// Timestamps are 32-bit unsigned values passed by value; the deletion, touch and creation
    /// timestamps each have their own getter and setter pair.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint argValue);
    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint argValue);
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
    /// VNext, VPrev and VTail each return the primitive interface and have matching setters below,
    /// declared after the 3D data getter. That interleaved order is fixed by the vtable.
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
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// The expression index is an int and the result is stored as a one-byte bool.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    /// <summary>
    /// The result comes back in two parts: the method's own one-byte bool return and a separate
    /// one-byte bool out parameter. Out means the callee must assign it, and on the COM side it is
    /// a pointer to a byte. Callers have to check both values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    /// <summary>
    /// Clearing also reports a one-byte bool result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    void SwapLayerPairsForCustomMaskLayers();
    /// <summary>
    /// The parameter list is passed in as an interface pointer; the callee fills it for export here
    /// and reads it for the import declared next.
    /// </summary>
    void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The begin, end and cancel modify members take one-byte flags whose names refer to pushing or
    /// popping state, matching the PushState and PopState members above. The Check variants are
    /// declared as separate slots with the same parameter shapes.
    /// </summary>
    void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    /// <summary>
    /// The event data is a raw pointer passed in; its layout and ownership are not described by
    /// this declaration.
    /// </summary>
    void EndModify([In] IntPtr argEventData);
    void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    /// <summary>
    /// Both flags are separate one-byte bools, passed positionally, so swapping the arguments
    /// compiles but changes meaning.
    /// </summary>
    void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    void CheckEndModify([In] IntPtr argEventData);
    /// <summary>
    /// Returns the primitive interface, unlike Replicate above, which returns the contained-object
    /// interface for the same copy-mode argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    RT_PCB.TCoordPointWrapper GetState_Location();
    /// <summary>
    /// The lowercase-state spellings are the method names as COM and managed callers see them, so
    /// they must be used exactly as written.
    /// </summary>
    int Getstate_x();
    int Getstate_y();
    void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    void Setstate_x(int argx);
    void Setstate_y(int argy);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);
    int ViolationCount();
    /// <summary>
    /// These bounding-rectangle variants all use the same four ref-int shape, so each writes its
    /// results into the caller's variables.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Combines a one-byte bool return with four ref-int outputs for the given layer. Callers
    /// should read the return before relying on the rectangle values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    /// <summary>
    /// The graphical interface is typed as object but marshaled as a COM interface pointer. This
    /// member and Import_FromUser_Execute both return the change-scope enum by value.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    void Import_FromUser_PreProcess();
    RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
    /// <summary>
    /// The coordinates collection is passed by ref as an interface pointer, so it is marshaled both
    /// ways. After the call the caller's variable may refer to a different object than it did
    /// before, and the bool return is separate from that.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// Same by-ref collection shape as above, with the rectangle added as a wrapper struct passed
    /// in by value.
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
    /// The query point goes in by value and the result is written through the two ref ints. The
    /// bool return says whether those outputs were produced.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    /// <summary>
    /// Unlike ClosestAnchor_Coord, this writes a single anchor index through one ref int.
    /// AnchorIndexToCoord below takes such an index back and writes its two coordinates.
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
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Positions and offsets are ints; the rotation angles in the members below are doubles.
    /// </summary>
    void FreeRotate(int argx, int argy);
    void MoveByXY(int argx, int argy);
    void FastMoveByXY(int argx, int argy);
    void MoveToXY(int argx, int argy);
    void SetState_RotateBy(double argRotationAngle);
    /// <summary>
    /// The axis is an int and the mirror operation is an enum, both by value; SetState_Mirror below
    /// takes the same two arguments.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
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
    bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    void ResetIndex();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();
    /// <summary>
    /// The unversioned and versioned import and export members each take a parameter list interface
    /// pointer and occupy separate slots.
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
    /// The name is spelled as it stands. It returns the space as a signed int.
    /// </summary>
    int RequiredParamterSpace();
    void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Unlike the other versioned exports in this interface, this one returns a one-byte bool
    /// instead of void.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    void RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRoom();
    RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();
    /// <summary>
    /// Takes the mask layer by value and returns the expansion as an int. HasMaskExpansion below
    /// takes the same layer and returns a one-byte bool.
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
    /// The container is passed in to be filled, and the two one-byte flags follow positionally
    /// after it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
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
    /// These two members convert in opposite directions between an int expansion and a double
    /// percentage for a layer. Nothing in the declaration promises that a round trip returns the
    /// starting value.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField take the same one-byte bool but are distinct
    /// members with distinct slots.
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
    /// Board origin coordinates come back as two separate ints.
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
    /// All eight preview arguments are positional. The first is a one-byte bool, then a uint color,
    /// a float opacity, two ints and three floats named SX, SY and SZ. Mixing up the adjacent float
    /// or int arguments compiles without error.
    /// </summary>
    void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    /// <summary>
    /// The net list container is passed in for the callee to fill.
    /// </summary>
    void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    /// <summary>
    /// The other primitive is passed in as an interface pointer and the comparison result comes
    /// back as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the layer map first and the board
    /// last and return a one-byte bool. TryReplaceLayerByLayer below takes the board first, then
    /// the map, and returns nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
    /// <summary>
    /// The layer is passed by value as the layer wrapper struct.
    /// </summary>
    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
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
    void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    void HandleBeforeClear();
    void HandleClear();
    void Import_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    void Export_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ConvertToKeepoutPrim();
    [return: MarshalAs(UnmanagedType.I1)]
    bool ConvertKeepoutToPrim();
    /// <summary>
    /// The restriction set is passed in by value.
    /// </summary>
    void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
    /// <summary>
    /// The primitive under test is passed in as an interface pointer and the verdict comes back as
    /// a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsPrimitiveInKeepoutRestriction([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// X1, X2, Y1 and Y2 each have their own int getter and setter. Area and Rotation below are
    /// doubles, and the height and width getters have no setters here.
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
    /// The rectangle goes in as four ints by value. The getter below returns it through four ref
    /// ints that the caller must initialise before the call.
    /// </summary>
    void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);
    void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// The selection-expansion flag travels as a one-byte bool in both directions, and it is the
    /// last slot in the vtable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UseSelectionExpansion();
    void SetProperty_UseSelectionExpansion([In, MarshalAs(UnmanagedType.I1)] bool argValue);
  }
}
