/*
 * Declares a COM-visible contract through which native and managed code reach an object combining
 * rectangle geometry, a set of owned primitives, text settings and the state common to board
 * primitives. It is identified by a fixed GUID and laid out as an IUnknown vtable. Calls cross the
 * interop boundary with explicit marshaling: booleans as single bytes, strings as BSTRs, object
 * references as COM interface pointers, and some handles as raw IntPtr values the marshaler does
 * not track. Most state is exposed as Get/Set method pairs rather than C# properties, and many
 * geometric queries return results through ref integers. Each method's slot is its position in
 * this declaration, so adding, removing or reordering members changes the binary layout that every
 * native caller is bound to.
 */
using System;
using System.Runtime.InteropServices;

namespace MultilineTextObject_intf
{
   /// <summary>
   /// InterfaceIsIUnknown places these methods straight after the three IUnknown slots with no
   /// IDispatch, so late-bound scripting callers cannot reach them. The Guid is the IID that
   /// QueryInterface matches, and changing it strands callers built against the old value. COM
   /// interop builds this vtable only from the members declared in this body, in order; the base
   /// interfaces in the list contribute no slots to it.
   /// </summary>
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true), Guid("01b63ef3-d8c6-5fe2-996e-0e3ee2f8a773")]
   public interface IMultilineTextImplementation : SmartUnionObject_intf.ISmartUnionObjectImplementation, RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
   {
      /// <summary>
      /// The returned IntPtr is a bare address. The marshaler neither reference-counts nor frees
      /// it, and the garbage collector does not track it, so its lifetime is governed entirely by
      /// the implementation.
      /// </summary>
      IntPtr GetOrCreateNativeWrapper();

      /// <summary>
      /// The value is stored as a plain pointer-sized integer. Nothing in this signature keeps the
      /// native object behind it alive.
      /// </summary>
      void SetNativeWrapper(IntPtr argValue);

      /// <summary>
      /// The result travels as an IUnknown pointer. If that pointer wraps a managed object, the
      /// runtime hands the managed caller back the original object rather than a new wrapper; a
      /// null pointer arrives as null.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      object GetOrCreateManagedWrapper();

      /// <summary>
      /// The In attribute marshals the reference one way only, from caller to callee.
      /// </summary>
      void SetManagedWrapper([In(), MarshalAs(UnmanagedType.Interface)] object argValue);

      /// <summary>
      /// I1 marshals the flag as one byte. Without it, COM interface marshaling would use a
      /// two-byte VARIANT_BOOL, and the native side would read the wrong width.
      /// </summary>
      void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

      /// <summary>
      /// Returns an interface pointer typed as the contained-object contract; a null pointer from
      /// the callee reaches managed code as null.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

      /// <summary>
      /// This value is a raw pointer in both directions, like the native wrapper handle, so no
      /// marshaling or ownership transfer happens on either call.
      /// </summary>
      IntPtr GetProperty_vQuadTreeNode();

      void SetProperty_vQuadTreeNode([In()] IntPtr argValue);

      /// <summary>
      /// The copy mode is an enum passed by value. The replica comes back as an interface pointer
      /// rather than as the concrete type.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

      /// <summary>
      /// The target is supplied by the caller as an In interface pointer, so the callee writes into
      /// an existing object instead of returning a new one.
      /// </summary>
      void CopyTo([In(), MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

      /// <summary>
      /// This method, the three after it and ClearLastState return nothing, so their effects can be
      /// observed only through later calls such as GetProperty_LastState.
      /// </summary>
      void PushSelfOnly();

      void PushState(RT_PCB.TCopyMode argCopyMode);

      void PopState();

      void ClearLastState();

      /// <summary>
      /// The four coordinates come back through ref integers. The marshaler passes pointers to the
      /// caller's own variables, so the callee can both read their incoming values and overwrite
      /// them.
      /// </summary>
      void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

      /// <summary>
      /// COM has no overloading, so the two InitAfterCreation declarations occupy two consecutive
      /// vtable slots. A native caller tells them apart only by slot position, not by argument
      /// list.
      /// </summary>
      void InitAfterCreation();

      void InitAfterCreation([In(), MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

      void SetInstance_OwnerBoard([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      /// <summary>
      /// The Guid is passed and returned by value as a 16-byte GUID structure, so neither side
      /// shares storage with the other.
      /// </summary>
      Guid GetGuid();

      void SetGuid([In()] Guid argGuid);

      /// <summary>
      /// The mask widths are fixed at 16, 8 and 16 bits for the three setters. The getters further
      /// down use the same widths, and any change must be made on the native side as well.
      /// </summary>
      void SetBitField1(ushort argMask);

      void SetBitField2(byte argMask);

      void SetBitField3(ushort argMask);

      /// <summary>
      /// The memory index is a signed 32-bit value. The declaration sets no range on it, so any
      /// bounds are enforced by the implementation.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_InSelectionMemory(int argMemoryIndex);

      void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_IsPreRoute();

      void SetProperty_IsPreRoute([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_DanglingEnd1();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_DanglingEnd2();

      void SetProperty_DanglingEnd1([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      void SetProperty_DanglingEnd2([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_ForceHollowDashedDraw();

      void SetProperty_ForceHollowDashedDraw([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_ForceHollowHatchedDraw();

      void SetProperty_ForceHollowHatchedDraw([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// The WasInBoard flag has a getter here but no matching setter anywhere in this interface.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_WasInBoard();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_InBackground();

      void SetProperty_InBackground([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// The layer-kind map is exchanged as an interface pointer, so getter and setter hand over a
      /// reference rather than a copied map.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

      void SetState_LayerKindMap([In(), MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

      /// <summary>
      /// The width of each getter matches its setter above: ushort for fields 1 and 3, byte for
      /// field 2.
      /// </summary>
      ushort GetBitField1();

      byte GetState_BitField2();

      ushort GetState_BitField3();

      int GetState_IndexForSave();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_InDRCCheck();

      /// <summary>
      /// The ID is unsigned 32-bit, while the index and tag below are unsigned 16-bit. Values wider
      /// than those types cannot pass through these methods.
      /// </summary>
      uint GetState_LocalUniqueID();

      ushort GetState_vIndex();

      ushort GetState_vTag();

      void SetState_IndexForSave([In()] int argValue);

      void SetState_vIndex([In()] ushort argValue);

      void SetState_vTag([In()] ushort argValue);

      void SetState_InDRCCheck([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// The expansion mode is passed as the RT_PCB enum by value. Its size on the wire is whatever
      /// that enum's underlying type is.
      /// </summary>
      RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

      void SetState_PasteMaskExpansionModeDirect([In()] RT_PCB.TMaskExpansionMode argValue);

      int GetState_PasteMaskManualExpansionDirect();

      void SetState_PasteMaskManualExpansionDirect([In()] int argValue);

      RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

      void SetState_SolderMaskExpansionModeDirect([In()] RT_PCB.TMaskExpansionMode argValue);

      int GetState_SolderMaskManualExpansionDirect();

      void SetState_SolderMaskManualExpansionDirect([In()] int argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

      /// <summary>
      /// These getters and setters, unlike the Direct-suffixed ones above, take plain ints and
      /// enums without the In attribute. For value types that attribute has no effect on
      /// marshaling, so the two groups marshal identically.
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
      /// Each Enabled variant is a separate one-byte getter with a matching setter further down.
      /// The declaration states no relation between the combined flag and the per-owner ones.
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

      void SetProperty_Enabled([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      void SetProperty_Enabled_Direct([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      void SetProperty_Enabled_vNet([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      void SetProperty_Enabled_vPolygon([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      void SetProperty_Enabled_vComponent([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      void SetProperty_Enabled_vCoordinate([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      void SetProperty_Enabled_vDimension([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool Get_DynamicDraw();

      void Set_DynamicDraw([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// The unique ID returns as a BSTR. The marshaler converts it to a managed string and frees
      /// the native copy, and a null BSTR becomes a null string.
      /// </summary>
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetProperty_UniqueID();

      /// <summary>
      /// An In BSTR is allocated by the marshaler for the duration of the call and freed
      /// afterwards, so the callee must copy it if it keeps the text.
      /// </summary>
      void SetProperty_UniqueID([In(), MarshalAs(UnmanagedType.BStr)] string argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool Get_DrawAsPreview();

      void Set_DrawAsPreview([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// The propagation delay is carried as a 64-bit double with no unit stated in the signature.
      /// </summary>
      double GetState_PropagationDelay();

      void SetState_PropagationDelay([In()] double argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_IsEmbeddedComponentCavity();

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

      void SetState_PadOwner([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      /// <summary>
      /// The object ID returns by value as the RT_PCB type, with no interface pointer involved.
      /// </summary>
      RT_PCB.TObjectId GetInstance_ObjectID();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetQueuedForRedraw();

      void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// The layer is exchanged as a TV7_LayerWrapper value in both directions, without the In or
      /// MarshalAs attributes used elsewhere.
      /// </summary>
      RT_PCB.TV7_LayerWrapper GetInstance_Layer();

      void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetIsModified();

      /// <summary>
      /// The color returns as an unsigned 32-bit integer; its channel layout is defined by the
      /// implementation.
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

      void SetState_PasteMaskUsePercent([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// Both percentage fields are doubles, while the expansion values above are ints, so
      /// switching between the two representations changes the numeric type.
      /// </summary>
      double GetState_PasteMaskPercent();

      void SetState_PasteMaskPercent([In()] double argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_PasteMaskManualUsePercent();

      void SetState_PasteMaskManualUsePercent([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      double GetState_PasteMaskManualPercent();

      void SetState_PasteMaskManualPercent([In()] double argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetOperState_IsModifying();

      void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

      byte GetOperState_SelectionMemoryFlags();

      void SetOperState_SelectionMemoryFlags(byte argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

      void SetOperState_BackConnectedPrim([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

      void SetOperState_ForwardConnectedPrim([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      /// <summary>
      /// The connective node, like the FPGA pin pointer further down, is a raw IntPtr with no
      /// ownership semantics from the marshaler.
      /// </summary>
      IntPtr GetOperState_ConnectiveNode();

      void SetOperState_ConnectiveNode(IntPtr argValue);

      uint GetOperState_PreviewColor();

      void SetOperState_PreviewColor(uint argValue);

      /// <summary>
      /// The opacity is a 4-byte float. SetState_Preview takes the same type for its opacity
      /// argument.
      /// </summary>
      float GetOperState_PreviewOpacity();

      void SetOperState_PreviewOpacity(float argValue);

      /// <summary>
      /// Each of these grouping getters and setters moves an IGroupImplementation pointer, and null
      /// passes through as a null pointer.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

      void SetOperState_vPolygon([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vComponent();

      void SetOperState_vComponent([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

      void SetOperState_vCoordinate([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vDimension();

      void SetOperState_vDimension([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

      void SetOperState_vLibComponent([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

      IntPtr GetOperState_FFPGAPin();

      void SetOperState_FFPGAPin(IntPtr argValue);

      int GetOperState_SubPolyIndex();

      void SetOperState_SubPolyIndex(int argValue);

      /// <summary>
      /// The deletion, touch and creation timestamps are unsigned 32-bit counts. Values wrap at
      /// 4294967295, and the type carries no unit.
      /// </summary>
      uint GetOperState_DeletionTimestamp();

      void SetOperState_DeletionTimestamp(uint argValue);

      uint GetOperState_TouchTimestamp();

      void SetOperState_TouchTimestamp(uint argValue);

      /// <summary>
      /// The violations container travels as an interface pointer. ViolationCount further down
      /// returns a plain int separately.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

      void SetOperState_Violations([In(), MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

      void SetOperState_vSharedUnion([In(), MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

      void SetOperState_SharedUnionOwner([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      /// <summary>
      /// The VNext, VPrev and VTail getters appear together ahead of their setters, and the 3D data
      /// getter sits between the two groups. The vtable follows exactly this order, not the
      /// getter/setter pairing.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

      [return: MarshalAs(UnmanagedType.Interface)]
      AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

      void SetProperty_VNext([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      void SetProperty_VPrev([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      void SetProperty_VTail([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IGroupImplementation GetOperState_vNet();

      void SetOperState_vNet([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

      int GetOperState_UnionIndex();

      void SetOperState_UnionIndex(int argValue);

      uint GetOperState_CreationTimestamp();

      void SetOperState_CreationTimestamp(uint argValue);

      /// <summary>
      /// The restriction set is passed by value in both directions.
      /// </summary>
      RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

      void SetProperty_KeepoutRestrictions([In()] RT_PCB.TKeepoutRestrictionsSet argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool Get_KeepoutEnabled();

      /// <summary>
      /// The result is stored per integer index. The declaration gives no range for the index.
      /// </summary>
      void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

      /// <summary>
      /// Two separate one-byte booleans come back: the return value and the out parameter. An out
      /// parameter is not marshaled in, so its incoming value is never seen by the callee.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

      [return: MarshalAs(UnmanagedType.I1)]
      bool ExpressionResults_Clear();

      void SwapLayerPairsForCustomMaskLayers();

      void Export_ToParameters_CustomPadShape([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_CustomPadShape([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// Init takes the data-model primitive just as the second InitAfterCreation overload does,
      /// but it occupies its own later slot.
      /// </summary>
      void Init([In(), MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

      /// <summary>
      /// This family of modify calls takes only one-byte flags or a raw pointer, so their effect is
      /// visible only through later state queries.
      /// </summary>
      void BeginModify([In(), MarshalAs(UnmanagedType.I1)] bool argDoPushState);

      /// <summary>
      /// The event data is a raw pointer whose layout the marshaler knows nothing about; caller and
      /// callee have to agree on it themselves.
      /// </summary>
      void EndModify([In()] IntPtr argEventData);

      void CancelModify([In(), MarshalAs(UnmanagedType.I1)] bool argDoPopState);

      void EndCancelModify([In(), MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In(), MarshalAs(UnmanagedType.I1)] bool argDoPopState);

      void CheckBeginModify([In(), MarshalAs(UnmanagedType.I1)] bool argDoPushState);

      void CheckCancelModify([In(), MarshalAs(UnmanagedType.I1)] bool argDoPopState);

      /// <summary>
      /// Unlike the other calls in this group, this one takes two flags, one choosing between
      /// finishing and cancelling and one controlling the state pop.
      /// </summary>
      void CheckEndOrCancelModify([In(), MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In(), MarshalAs(UnmanagedType.I1)] bool argDoPopState);

      void CheckEndModify([In()] IntPtr argEventData);

      /// <summary>
      /// This second Replicate returns the primitive contract instead of the contained-object
      /// contract and has its own slot, so the two are not interchangeable at the native level.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

      RT_PCB.TViewableObjectID GetState_ViewableObjectID();

      void SetState_Default();

      RT_PCB.TCoordPointWrapper GetState_Location();

      int Getstate_x();

      int Getstate_y();

      void SetState_Location([In()] RT_PCB.TCoordPointWrapper argLocation);

      void Setstate_x(int argx);

      void Setstate_y(int argy);

      /// <summary>
      /// The hit point is given as two ints, and the answer is a single one-byte boolean.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_StrictHitTest(int argHitX, int argHitY);

      int ViolationCount();

      /// <summary>
      /// Each bounding-rectangle variant uses the same four-ref-int pattern as
      /// GetState_BoundingRectangle. Only the OnLayer variant also returns a one-byte boolean
      /// alongside the coordinates.
      /// </summary>
      void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      [return: MarshalAs(UnmanagedType.BStr)]
      string GetState_ObjectIDString();

      /// <summary>
      /// The graphical interface argument is an untyped object marshaled as IUnknown, so the callee
      /// must QueryInterface for whatever it needs. The change scope returns by value.
      /// </summary>
      RT_PCB.TChangeScope Import_FromUser([In(), MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

      /// <summary>
      /// Import_FromUser has separate pre-process, execute and post-process slots in addition to
      /// the combined call above. The declaration does not require callers to use them in that
      /// order.
      /// </summary>
      void Import_FromUser_PreProcess();

      RT_PCB.TChangeScope Import_FromUser_Execute([In(), MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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

      void On_RegisterWithSpatialWarehouse([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      void On_CancelSpatialWarehouseRegistration([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      /// <summary>
      /// The coordinates collection is passed by ref as an interface pointer, so the callee can
      /// replace the caller's reference, including with null, and the caller's variable holds the
      /// new value after the call.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

      [return: MarshalAs(UnmanagedType.I1)]
      bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In()] RT_PCB.TCoordRectWrapper argRect);

      [return: MarshalAs(UnmanagedType.I1)]
      bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

      [return: MarshalAs(UnmanagedType.I1)]
      bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In()] RT_PCB.TCoordRectWrapper argRect);

      [return: MarshalAs(UnmanagedType.I1)]
      bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

      /// <summary>
      /// The hotspot or anchor result comes back through ref ints, alongside a one-byte boolean
      /// return.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

      [return: MarshalAs(UnmanagedType.I1)]
      bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

      [return: MarshalAs(UnmanagedType.I1)]
      bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

      /// <summary>
      /// This converts an anchor index into coordinates, the reverse of ClosestAnchor_Index, using
      /// the same ref-int output style.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

      void HighLight();

      void ConnectivelyInValidate();

      void HideNetConnects();

      void ShowNetConnects();

      void HideNetJumpers();

      void ShowNetJumpers();

      /// <summary>
      /// Parameters are passed as an IParameterList interface pointer, so the callee reads from the
      /// caller's list in place rather than from a copy.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool SetState_FromParameters([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      [return: MarshalAs(UnmanagedType.I1)]
      bool PrepareForParametricPlacement([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// Movement and rotation coordinates are ints, and angles are doubles. These calls return
      /// nothing, so any rejected move has no error channel here.
      /// </summary>
      void FreeRotate(int argx, int argy);

      void MoveByXY(int argx, int argy);

      void FastMoveByXY(int argx, int argy);

      void MoveToXY(int argx, int argy);

      void SetState_RotateBy(double argRotationAngle);

      /// <summary>
      /// The axis is an int and the mirror operation an enum. The two methods share an identical
      /// signature but occupy different slots.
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
      bool MaskIsDefinedOnLayer([In()] RT_PCB.TV7_LayerWrapper argLayer);

      void ResetIndex();

      [return: MarshalAs(UnmanagedType.BStr)]
      string GetState_ShortDescriptorString();

      /// <summary>
      /// The unversioned import and export come first, followed by the numbered versions 4, 6 and
      /// 7, with 3 placed after RequiredParamterSpace. A native caller binds to these positions,
      /// not to the version numbers.
      /// </summary>
      void Import_FromParameters([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_Version4([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters_Version4([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_Version6([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters_Version6([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Import_FromParameters_Version7([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Export_ToParameters_Version7([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      int RequiredParamterSpace();

      void Import_FromParameters_Version3([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// The version-3 export is the only export in this interface that returns a one-byte boolean;
      /// all the others return void.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool Export_ToParameters_Version3([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      /// <summary>
      /// The flag name argAplyExtendData is used exactly as declared. The result comes back as a
      /// primitive interface pointer.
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
      /// The mask layer is passed by value, and the expansion returns as an int in the same units
      /// as the other expansion getters.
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
      /// The touching-primitives container is supplied by the caller and filled in place. The two
      /// flags are each marshaled as one byte.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool GetTouchingTracksArcs([In(), MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In(), MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In(), MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

      void GetTouchedPadVia([In(), MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

      void SetState_Board([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      /// <summary>
      /// The calculated getters take no arguments and return ints or enums, so any inputs they
      /// depend on come from the object's own state.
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
      /// These two methods convert in opposite directions, from a double percentage to an int
      /// expansion and back, for a given layer.
      /// </summary>
      int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

      double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Selected();

      void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

      /// <summary>
      /// This is a separate slot from SetProperty_Selected with the same one-byte argument; the
      /// declaration does not say how the two differ.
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

      /// <summary>
      /// The required file-format version is an enum passed by value, and the answer is a one-byte
      /// boolean.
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
      /// SetState_Preview takes eight arguments in a fixed order: a one-byte flag, a uint color, a
      /// float opacity, two ints and three floats. Any change to this order or to these types
      /// shifts the native stack layout.
      /// </summary>
      void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

      void GatherConnectedNets([In(), MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

      void SwapAssemblyTestPoint();

      void SwapFabricationTestPoint();

      void SwapTenting();

      /// <summary>
      /// The comparison target is passed In as a primitive interface pointer, and the result is a
      /// one-byte boolean.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool IsEqualTo([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

      [return: MarshalAs(UnmanagedType.I1)]
      bool HasOwnPropertiesDialog();

      [return: MarshalAs(UnmanagedType.Interface)]
      RT_PCB.IPCB_LayerSet GetForbiddenLayers();

      RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

      /// <summary>
      /// These replacement calls take an interface-typed layer map and the board. The first two
      /// report success as one-byte booleans; TryReplaceLayerByLayer returns void and also takes
      /// its arguments in a different order.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)]
      bool TryReplaceLayerByKind([In(), MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      [return: MarshalAs(UnmanagedType.I1)]
      bool TryReplaceLayerByKindMap([In(), MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      void TryReplaceLayerByLayer([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In(), MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

      void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

      [return: MarshalAs(UnmanagedType.Interface)]
      PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

      [return: MarshalAs(UnmanagedType.I1)]
      bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

      void ApplyPadSpecificProperties([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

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
      /// The callback object is passed In as an interface pointer, which lets the callee call back
      /// into the caller during the call.
      /// </summary>
      void ExpandPrimitive([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

      void HandleBeforeClear();

      void HandleClear();

      void Import_KeepoutRestrictions([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      void Export_KeepoutRestrictions([In(), MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

      [return: MarshalAs(UnmanagedType.I1)]
      bool ConvertToKeepoutPrim();

      [return: MarshalAs(UnmanagedType.I1)]
      bool ConvertKeepoutToPrim();

      void SetKeepoutPrimDefaultValues([In()] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

      [return: MarshalAs(UnmanagedType.I1)]
      bool IsPrimitiveInKeepoutRestriction([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

      /// <summary>
      /// The corner coordinates X1, X2, Y1 and Y2 are separate int properties, while
      /// SetState_NativeRectangle below sets all four at once.
      /// </summary>
      int GetProperty_X1();

      void SetProperty_X1([In()] int argValue);

      int GetProperty_X2();

      void SetProperty_X2([In()] int argValue);

      int GetProperty_Y1();

      void SetProperty_Y1([In()] int argValue);

      int GetProperty_Y2();

      void SetProperty_Y2([In()] int argValue);

      double GetProperty_Area();

      void SetProperty_Area([In()] double argValue);

      double GetProperty_Rotation();

      void SetProperty_Rotation([In()] double argValue);

      int GetProperty_RectHeight();

      int GetProperty_RectWidth();

      /// <summary>
      /// The native-rectangle setter takes its four ints by value, while the getter fills four ref
      /// ints, so the same rectangle crosses the boundary in two different ways.
      /// </summary>
      void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

      void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

      RT_PCB.TSmartUnionObjectType GetProperty_UnionType();

      void SetProperty_UnionType([In()] RT_PCB.TSmartUnionObjectType argValue);

      RT_PCB.TCoordPointWrapper GetProperty_Size();

      void SetProperty_Size([In()] RT_PCB.TCoordPointWrapper argValue);

      /// <summary>
      /// The primitives container returns as an interface pointer that refers to the container
      /// itself, not to a snapshot.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_ShowUnionShape();

      void SetProperty_ShowUnionShape([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_ExpansionEnabled();

      void SetProperty_ExpansionEnabled([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_RotationHandleEnabled();

      void SetProperty_RotationHandleEnabled([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_UseMiddleHandles();

      void SetProperty_UseMiddleHandles([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      int GetProperty_RotationHandleOffset();

      void SetProperty_RotationHandleOffset([In()] int argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_AutoDeregisterable();

      void SetProperty_AutoDeregisterable([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();

      void SetProperty_PlaceHolderLocation([In()] RT_PCB.TCoordPointWrapper argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetProperty_Mirror();

      void SetProperty_Mirror([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      RT_PCB.TCoordPointWrapper GetState_RotationCenter();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_SharedPrimitives();

      void DoDraw([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      void Invalidate();

      void Refresh();

      /// <summary>
      /// argRelative is a one-byte flag. The new track returns as an ITrackImplementation pointer.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      Trackobj_intf.ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [MarshalAs(UnmanagedType.I1)] bool argRelative);

      /// <summary>
      /// The angle parameter names argngle1 and argngle2 stand as declared. The angles are doubles,
      /// and the centre, radius and width are ints.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      Arcobj_intf.IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);

      /// <summary>
      /// The three AddText overloads take distinct argument lists but, with no COM overloading,
      /// occupy three consecutive slots. The second and third pass argTextSize by ref, so the
      /// callee can write a size back into the caller's variable.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      Textobj_intf.ITextImplementation AddText([In()] RT_PCB.TCoordRectWrapper argRect, [In(), MarshalAs(UnmanagedType.BStr)] string argValue, [In(), MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, RT_PCB.TTextAlignment argAlignment);

      [return: MarshalAs(UnmanagedType.Interface)]
      Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In(), MarshalAs(UnmanagedType.BStr)] string argString, [In(), MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, int argTextWidth, int argTextHeight, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);

      [return: MarshalAs(UnmanagedType.Interface)]
      Textobj_intf.ITextImplementation AddText(int argx1, int argy1, [In(), MarshalAs(UnmanagedType.BStr)] string argString, [In(), MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, ref RT_PCB.TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)] bool argIsBold);

      /// <summary>
      /// The two CalculateTextRect overloads likewise sit in two slots: one measures an existing
      /// text object, the other a location, a BSTR and a template.
      /// </summary>
      RT_PCB.TCoordRectWrapper CalculateTextRect([In(), MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);

      RT_PCB.TCoordRectWrapper CalculateTextRect([In()] RT_PCB.TCoordPointWrapper argLocation, [In(), MarshalAs(UnmanagedType.BStr)] string argText, [In(), MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

      [return: MarshalAs(UnmanagedType.Interface)]
      Textobj_intf.ITextImplementation CreateText([In()] RT_PCB.TCoordPointWrapper argLocation, [In(), MarshalAs(UnmanagedType.BStr)] string argValue, [In(), MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

      void FreePrimitives();

      void RegisterWithGroupWarehouse([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void CancelGroupWarehouseRegistration([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

      void RegisterOnBoard([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      void UnRegisterFromBoard([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

      RT_PCB.TCoordPointWrapper GetState_BasePoint();

      [return: MarshalAs(UnmanagedType.Interface)]
      Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();

      void NotifyPrimitiveMove(int argx, int argy, [In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_PrimitivesLocked();

      /// <summary>
      /// The three GetState_RotationHandle overloads are one value-returning form and two ref-int
      /// forms, the longer of which also yields a second point through argPnt1X and argPnt1Y.
      /// </summary>
      RT_PCB.TCoordPointWrapper GetState_RotationHandle();

      void GetState_RotationHandle(ref int argPntX, ref int argPntY);

      void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);

      void GetState_RotationCenter(ref int argPntX, ref int argPntY);

      /// <summary>
      /// The input arrives as an In BSTR that the marshaler frees after the call returns.
      /// </summary>
      void FromString([In(), MarshalAs(UnmanagedType.BStr)] string argStr);

      void UpdateDynamicDrawPrimitives();

      void MoveByPlaceHolder();

      void UpdateBoundingRect();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_Valid();

      void SetState_Alignment([In()] RT_PCB.TSmartUnionAlignmentType argValue);

      int GetState_MaxHeight();

      [return: MarshalAs(UnmanagedType.I1)]
      bool IsAccessible(RT_PCB.TEditingAction argAction);

      [return: MarshalAs(UnmanagedType.I1)]
      bool IsClearAllowedFor([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

      [return: MarshalAs(UnmanagedType.I1)]
      bool IsRigid();

      [return: MarshalAs(UnmanagedType.I1)]
      bool Owns([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

      void RebuildAfterLoad();

      /// <summary>
      /// The callback is held only for the duration of the call as far as this signature shows. The
      /// flag is a one-byte boolean.
      /// </summary>
      void EnumObjects([MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions, [In(), MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);

      void DeleteObjectsFromUnion();

      void CollectObjectsToUnionFromBoard();

      [return: MarshalAs(UnmanagedType.I1)]
      bool AllowSelectPrimsInUnion();

      void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);

      /// <summary>
      /// The two PlaceInSelection overloads differ only in the interface type of the selection
      /// group. A native caller picks between them by slot, since both take one interface pointer.
      /// </summary>
      void PlaceInSelection([In(), MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);

      void PlaceInSelection([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

      void RemoveFromSelection([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

      [return: MarshalAs(UnmanagedType.I1)]
      bool IsPrimitiveValidForUnion([In(), MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

      [return: MarshalAs(UnmanagedType.I1)]
      bool EditingHandlesEnabled();

      /// <summary>
      /// This initializer has its own name and slot, separate from both InitAfterCreation
      /// overloads, and takes a text interface instead.
      /// </summary>
      void InitAfterCreation_IMultilineTextImplementation([In(), MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);

      [return: MarshalAs(UnmanagedType.Interface)]
      Textobj_intf.ITextImplementation GetProperty_Text();

      /// <summary>
      /// The text size is exchanged as a TCoordPointWrapper value, while the separate width and
      /// height accessors below use ints.
      /// </summary>
      RT_PCB.TCoordPointWrapper GetProperty_TextSize();

      void SetProperty_TextSize([In()] RT_PCB.TCoordPointWrapper argValue);

      int GetProperty_X();

      void SetProperty_X([In()] int argValue);

      int GetProperty_Y();

      void SetProperty_Y([In()] int argValue);

      int GetState_TextWidth();

      void SetState_TextWidth([In()] int argValue);

      int GetState_TextHeight();

      void SetState_TextHeight([In()] int argValue);

      RT_PCB.TTextAutoposition GetState_AutoPosition();

      void SetState_AutoPosition([In()] RT_PCB.TTextAutoposition argValue);

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_Inverted();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_Mirror();

      /// <summary>
      /// The mirror state has a getter here but is set through SetState_MirrorUnion. The property
      /// form is a separate pair, GetProperty_Mirror and SetProperty_Mirror.
      /// </summary>
      void SetState_MirrorUnion([MarshalAs(UnmanagedType.I1)] bool argValue);

      RT_PCB.TTextKind GetState_TextKind();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_UseInvertedRectangle();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_WordWrap();

      int GetState_TTFInvBorderMargin();

      void SetState_TTFInvBorderMargin([In()] int argValue);

      int GetState_TTFInvTextOffset();

      void SetState_TTFInvTextOffset([In()] int argValue);

      /// <summary>
      /// The minimum width and height are read-only here: no setters are declared for them.
      /// </summary>
      int GetState_MinTextWidth();

      int GetState_MinTextHeight();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_ResizeEnabled();

      [return: MarshalAs(UnmanagedType.I1)]
      bool GetState_CalculateAsInvertedRect();

      void SetState_CalculateAsInvertedRect([In(), MarshalAs(UnmanagedType.I1)] bool argValue);

      /// <summary>
      /// This rotates about the given point by a double angle, with the same parameter types as
      /// SetState_RotateAroundXY but in a separate slot.
      /// </summary>
      void SetState_RotatePrimitivesAroundXY(int argx, int argy, double argRotationAngle);

      /// <summary>
      /// These last no-argument void methods report nothing back, so their effects are visible only
      /// through the getters above. They occupy the final vtable slots, after which nothing is
      /// declared.
      /// </summary>
      void Initialize();

      void UpdateTextObject();

      void UpdateLayerFromText();

      void ReplicateTextObject();

      void CreateTextObject();

      void UpdateSize();
   }
}
