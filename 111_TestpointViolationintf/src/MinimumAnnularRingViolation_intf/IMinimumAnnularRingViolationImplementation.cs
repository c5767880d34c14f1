/*
 * Declares a COM-visible interface, fixed by a GUID and based only on IUnknown, that places a
 * primitive's base, containment, violation, custom-draw and clearance-violation members in one
 * flat method table. It derives from eight other interfaces, and the first block repeats inherited
 * members with new so they also get slots in this interface's own table. Native and managed
 * callers reach each member by its position in that table, so the order of declarations is the
 * binary contract. Booleans cross the boundary as single bytes, strings as BSTRs, objects as
 * interface pointers and native handles as raw IntPtr values. The interface holds no state and
 * fixes no call order; both belong to the implementing class.
 */
using System;
using System.Runtime.InteropServices;

namespace MinimumAnnularRingViolation_intf
{
/// <summary>
/// The GUID is this interface's IID. A native caller finds the interface by querying for exactly
/// this value, so changing it breaks every existing binary caller. InterfaceIsIUnknown gives a
/// vtable-only interface with no IDispatch. Script-style late binding by name does not work through
/// it, and the declared methods fill the slots right after the three IUnknown slots, in source
/// order.
/// </summary>
[Guid("3c2c215c-4c85-54e2-a1c0-dab08642ec51")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMinimumAnnularRingViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
   /// <summary>
   /// Each member marked new hides an inherited member with the same signature. COM interop does
   /// not copy base-interface members into a derived interface's vtable, so repeating them here is
   /// what puts them into this interface's own slots. The returned IntPtr is an untyped native
   /// address: the marshaler neither converts it nor keeps anything alive behind it.
   /// </summary>
   new System.IntPtr GetOrCreateNativeWrapper();
   /// <summary>
   /// The address passes through unchanged. The garbage collector does not track it, so the memory
   /// it points at has to stay valid by some means outside this call.
   /// </summary>
   new void SetNativeWrapper(System.IntPtr argValue);
   /// <summary>
   /// Marshaled as an interface pointer. If the pointer leads to a managed object exposed through a
   /// COM callable wrapper, the runtime hands back that original managed object, not a new proxy.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] new System.Object GetOrCreateManagedWrapper();
   new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] System.Object argValue);
   /// <summary>
   /// UnmanagedType.I1 sends the flag as one byte. Without it, a bool on a COM interface is
   /// marshaled as a two-byte VARIANT_BOOL, and the native slot would read the wrong width.
   /// </summary>
   new void DoDispose([MarshalAs(UnmanagedType.I1)] System.Boolean argDestroyNativeWrapper);
   /// <summary>
   /// The result comes back as an interface pointer typed as the contained-object base interface. A
   /// null native pointer arrives as null, so callers must handle that case before they use the
   /// result.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
   /// <summary>
   /// The getter and setter for vQuadTreeNode carry a raw pointer in both directions with no type
   /// information. Reading the value as a structure is the caller's own unchecked step.
   /// </summary>
   new System.IntPtr GetProperty_vQuadTreeNode();
   new void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
   /// <summary>
   /// Replicate and Replicate_IPrimitiveImplementation (further down) are separate slots with
   /// different return interfaces. The suffix keeps the second name distinct in this flat
   /// interface, and a caller has to pick the slot whose return type it expects.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
   /// <summary>
   /// The target is passed as an interface pointer typed as the contained-object base, so any
   /// implementation of that base is accepted by the signature, whatever its concrete kind.
   /// </summary>
   new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
   /// <summary>
   /// PushSelfOnly, PushState, PopState and ClearLastState sit in four consecutive slots.
   /// Reordering them, or inserting a member between them, moves every later slot and breaks native
   /// callers compiled against the current layout.
   /// </summary>
   new void PushSelfOnly();
   new void PushState(RT_PCB.TCopyMode argCopyMode);
   new void PopState();
   new void ClearLastState();
   /// <summary>
   /// The four corners are ref Int32 values, passed as pointers and read and written in place. C#
   /// requires each variable to be definitely assigned before the call, for example lowX = 0, lowY
   /// = 0, highX = 0, highY = 0, and the callee may overwrite any of them.
   /// </summary>
   new void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   /// <summary>
   /// This member returns the rectangle as one struct by value instead of four ref integers. The
   /// struct's layout has to match the native side's layout exactly, field for field.
   /// </summary>
   new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
   /// <summary>
   /// The two InitAfterCreation overloads become two distinct vtable slots. The parameterless one
   /// comes first, and C# overload resolution on the managed side has no bearing on which native
   /// slot either one maps to.
   /// </summary>
   new void InitAfterCreation();
   new void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
   /// <summary>
   /// The owner board is typed as the generic primitive interface, so the signature does not limit
   /// which primitive kind is passed or returned.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
   new void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   /// <summary>
   /// Members from here on carry no new modifier. The Guid is passed by value as a 16-byte
   /// structure.
   /// </summary>
   System.Guid GetGuid();
   void SetGuid([In] System.Guid argGuid);
   /// <summary>
   /// The three masks have different widths: UInt16, Byte, then UInt16 again, matching the getters
   /// further down. A wider value needs an explicit cast, which truncates in an unchecked context,
   /// so (ushort)0x10001 arrives as 1.
   /// </summary>
   void SetBitField1(System.UInt16 argMask);
   void SetBitField2(System.Byte argMask);
   void SetBitField3(System.UInt16 argMask);
   /// <summary>
   /// The memory index is a plain Int32 and the declaration sets no range. Which indices are valid
   /// is decided entirely by the implementation.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
   void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_IsPreRoute();
   void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_DanglingEnd1();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_DanglingEnd2();
   void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_ForceHollowDashedDraw();
   void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_ForceHollowHatchedDraw();
   void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_WasInBoard();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_InBackground();
   void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The layer-kind map goes in and out as an interface pointer, so reading it back gives a
   /// reference to a map object, not a copy of its contents.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
   void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
   System.UInt16 GetBitField1();
   System.Byte GetState_BitField2();
   System.UInt16 GetState_BitField3();
   /// <summary>
   /// IndexForSave is signed Int32, while vIndex and vTag are UInt16. A vIndex above 65535 cannot
   /// be expressed through these accessors.
   /// </summary>
   System.Int32 GetState_IndexForSave();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_InDRCCheck();
   /// <summary>
   /// LocalUniqueID is a UInt32 number and is separate from the string UniqueID accessors further
   /// down. Nothing in this declaration links the two values.
   /// </summary>
   System.UInt32 GetState_LocalUniqueID();
   System.UInt16 GetState_vIndex();
   System.UInt16 GetState_vTag();
   void SetState_IndexForSave([In] System.Int32 argValue);
   void SetState_vIndex([In] System.UInt16 argValue);
   void SetState_vTag([In] System.UInt16 argValue);
   void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The Direct accessors and the plain ones below them are separate slots with the same value
   /// types. The declaration alone does not say whether they read the same stored value or apply
   /// different logic.
   /// </summary>
   RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
   void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
   System.Int32 GetState_PasteMaskManualExpansionDirect();
   void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
   RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
   void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
   System.Int32 GetState_SolderMaskManualExpansionDirect();
   void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);
   [return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
   /// <summary>
   /// The plain paste and solder expansion accessors come as getter and setter groups, not in
   /// interleaved pairs. Their slot order follows this grouping, and it must be kept as declared.
   /// </summary>
   System.Int32 GetState_PasteMaskExpansion();
   System.Int32 GetState_PasteMaskManualExpansion();
   RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
   System.Int32 GetState_SolderMaskExpansion();
   System.Int32 GetState_SolderMaskManualExpansion();
   RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
   void SetState_PasteMaskExpansion(System.Int32 argValue);
   void SetState_PasteMaskManualExpansion(System.Int32 argValue);
   void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
   void SetState_SolderMaskExpansion(System.Int32 argValue);
   void SetState_SolderMaskManualExpansion(System.Int32 argValue);
   void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
   /// <summary>
   /// There are seven Enabled getters here and seven matching setters below: the plain one, Direct,
   /// and one each for net, polygon, component, coordinate and dimension. Each is its own slot and
   /// each carries its boolean as one byte.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Enabled();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Enabled_Direct();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Enabled_vNet();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Enabled_vPolygon();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Enabled_vComponent();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Enabled_vCoordinate();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Enabled_vDimension();
   void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean Get_DynamicDraw();
   void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The string returns as a BSTR. After copying it into a managed string, the marshaler frees the
   /// native BSTR. A null BSTR becomes null, which is distinct from an empty string.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetProperty_UniqueID();
   void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean Get_DrawAsPreview();
   void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The propagation delay is a double, and its unit is not stated anywhere in the declaration.
   /// </summary>
   System.Double GetState_PropagationDelay();
   void SetState_PropagationDelay([In] System.Double argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_IsEmbeddedComponentCavity();
   /// <summary>
   /// Pad owner is exposed as a generic primitive interface, in both the getter and the setter.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
   void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   /// <summary>
   /// The object ID comes back as an enum value in a single return slot; its underlying width has
   /// to match what the native side returns.
   /// </summary>
   RT_PCB.TObjectId GetInstance_ObjectID();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetQueuedForRedraw();
   void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The layer travels by value as a wrapper struct. A copy is passed each way, so changing the
   /// caller's instance after the call has no effect on the stored layer.
   /// </summary>
   RT_PCB.TV7_LayerWrapper GetInstance_Layer();
   void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetIsModified();
   /// <summary>
   /// DRC error color is returned as a UInt32. The declaration does not fix how the color
   /// components are packed into it.
   /// </summary>
   System.UInt32 GetDRCErrorColor();
   RT_PCB.TDRCState GetDRCState();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_PasteMaskEnabled();
   void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_PasteMaskManualEnabled();
   void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_PasteMaskUsePercent();
   void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The two percentage fields are doubles, while the manual and automatic expansions are Int32.
   /// The percent setters and the expansion setters are separate slots.
   /// </summary>
   System.Double GetState_PasteMaskPercent();
   void SetState_PasteMaskPercent([In] System.Double argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_PasteMaskManualUsePercent();
   void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   System.Double GetState_PasteMaskManualPercent();
   void SetState_PasteMaskManualPercent([In] System.Double argValue);
   /// <summary>
   /// IsModifying is one byte wide in both directions, like every other boolean declared with I1
   /// here.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetOperState_IsModifying();
   void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The selection-memory flags travel as a single Byte, so at most eight bits can be carried
   /// through this accessor.
   /// </summary>
   System.Byte GetOperState_SelectionMemoryFlags();
   void SetOperState_SelectionMemoryFlags(System.Byte argValue);
   /// <summary>
   /// The back and forward connected primitives are separate getter and setter pairs, each passing
   /// an interface pointer that may be null.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
   void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
   void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   /// <summary>
   /// The connective node is a raw IntPtr, with the same lack of lifetime tracking as the other
   /// IntPtr members.
   /// </summary>
   System.IntPtr GetOperState_ConnectiveNode();
   void SetOperState_ConnectiveNode(System.IntPtr argValue);
   /// <summary>
   /// The color is UInt32 and the opacity Single. SetState_Preview further down also takes a color
   /// and an opacity, and the declaration does not tie those arguments to these two accessors.
   /// </summary>
   System.UInt32 GetOperState_PreviewColor();
   void SetOperState_PreviewColor(System.UInt32 argValue);
   System.Single GetOperState_PreviewOpacity();
   void SetOperState_PreviewOpacity(System.Single argValue);
   /// <summary>
   /// The polygon, component, coordinate, dimension and library-component group links use the group
   /// interface rather than the primitive interface, and each has its own getter and setter slot.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
   void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vComponent();
   void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
   void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vDimension();
   void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
   void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
   /// <summary>
   /// The FPGA pin is held as a raw IntPtr, not as a typed interface.
   /// </summary>
   System.IntPtr GetOperState_FFPGAPin();
   void SetOperState_FFPGAPin(System.IntPtr argValue);
   /// <summary>
   /// The sub-polygon index is a signed Int32. The signature allows negative values, and any
   /// meaning they have is set by the implementation.
   /// </summary>
   System.Int32 GetOperState_SubPolyIndex();
   void SetOperState_SubPolyIndex(System.Int32 argValue);
   /// <summary>
   /// The deletion and touch timestamps are UInt32, covering 0 through 4294967295. Their unit and
   /// origin are not stated.
   /// </summary>
   System.UInt32 GetOperState_DeletionTimestamp();
   void SetOperState_DeletionTimestamp(System.UInt32 argValue);
   System.UInt32 GetOperState_TouchTimestamp();
   void SetOperState_TouchTimestamp(System.UInt32 argValue);
   /// <summary>
   /// The violations container is exchanged as an interface pointer, so the getter returns a
   /// reference to the container object itself.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
   void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
   /// <summary>
   /// The shared union and its owner are separate slots. Setting one does not, by this declaration,
   /// set the other.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
   void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
   void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   /// <summary>
   /// VNext, VPrev and VTail each have a getter and a setter. The getters are listed together and
   /// the setters come after the 3D-data getter, so slot order does not follow name pairing.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
   [return: MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
   void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vNet();
   void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
   /// <summary>
   /// The union index is Int32 and the creation timestamp UInt32, matching the widths of the
   /// related fields above.
   /// </summary>
   System.Int32 GetOperState_UnionIndex();
   void SetOperState_UnionIndex(System.Int32 argValue);
   System.UInt32 GetOperState_CreationTimestamp();
   void SetOperState_CreationTimestamp(System.UInt32 argValue);
   /// <summary>
   /// The keepout restriction set is passed by value as a struct type, and keepout-enabled is read
   /// through its own separate boolean getter.
   /// </summary>
   RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
   void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean Get_KeepoutEnabled();
   /// <summary>
   /// The result is stored and read by expression index. The getter returns a boolean and also
   /// writes an out boolean, both one byte wide. The meaning of the returned value compared with
   /// the out value is not declared here.
   /// </summary>
   void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argExpressionResult);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean ExpressionResults_Get(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out System.Boolean argExpressionResult);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean ExpressionResults_Clear();
   void SwapLayerPairsForCustomMaskLayers();
   /// <summary>
   /// Custom pad shape export and import both take a parameter list interface. The callee reads it
   /// or fills it in place, and nothing is returned.
   /// </summary>
   void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
   /// <summary>
   /// The modify methods come as four direct calls plus four Check variants. Begin takes a push
   /// flag and Cancel a pop flag, and End takes an opaque IntPtr of event data. The interface
   /// itself enforces no order between these calls.
   /// </summary>
   void BeginModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
   void EndModify([In] System.IntPtr argEventData);
   void CancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   /// <summary>
   /// EndCancelModify takes two one-byte flags in a fixed order: finish first, then pop. Swapping
   /// the arguments at a call site compiles without error, because both are booleans.
   /// </summary>
   void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
   void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   /// <summary>
   /// The event data is an untyped native pointer. The marshaler does nothing to describe or
   /// validate what it points at.
   /// </summary>
   void CheckEndModify([In] System.IntPtr argEventData);
   /// <summary>
   /// This slot returns the primitive interface, while Replicate above returns the contained-object
   /// interface, even though both take the same copy mode.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
   RT_PCB.TViewableObjectID GetState_ViewableObjectID();
   void SetState_Default();
   /// <summary>
   /// The location can be read whole as a point struct or one coordinate at a time. The setters
   /// follow the same split, with separate slots for x and y.
   /// </summary>
   RT_PCB.TCoordPointWrapper GetState_Location();
   /// <summary>
   /// Native callers bind by slot, not by name. Renaming these lower-case accessors in C# breaks
   /// only managed callers, while moving them breaks native ones.
   /// </summary>
   System.Int32 Getstate_x();
   System.Int32 Getstate_y();
   void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
   void Setstate_x(System.Int32 argx);
   void Setstate_y(System.Int32 argy);
   /// <summary>
   /// The hit test takes integer coordinates by value and returns one byte. The unit of the
   /// coordinates is not stated.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
   /// <summary>
   /// ViolationCount returns a signed Int32.
   /// </summary>
   System.Int32 ViolationCount();
   /// <summary>
   /// Each of these rectangle variants writes four ref integers in the same order as
   /// GetState_BoundingRectangle: lowX, lowY, highX, highY. Callers must pass already-assigned
   /// variables.
   /// </summary>
   void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   /// <summary>
   /// This is the only rectangle variant that takes a layer and returns a boolean. The declaration
   /// does not say what the ref values hold when the call returns false.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_ObjectIDString();
   /// <summary>
   /// The graphical interface argument is a plain Object marshaled as an interface pointer, so any
   /// COM object is accepted. Import_FromUser and Import_FromUser_Execute both return a change
   /// scope, and the pre-process and post-process methods return nothing.
   /// </summary>
   RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
   void Import_FromUser_PreProcess();
   RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
   void Import_FromUser_PostProcess();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsHidden();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsFreePrimitive();
   /// <summary>
   /// Repositioning in the spatial tree takes no arguments, so the position used must come from the
   /// object's own state.
   /// </summary>
   void RepositionInSpatialTree();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean SetState_XSizeYSize();
   void SetState_LayersUsed();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsRedundent();
   void On_RegisterWithPrimaryWarehouse();
   void On_CancelPrimaryWarehouseRegistration();
   /// <summary>
   /// Spatial registration and its cancellation both take the board as a primitive interface,
   /// whereas primary-warehouse registration takes no argument.
   /// </summary>
   void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   /// <summary>
   /// The coordinates collection is passed by ref as an interface pointer. The callee may therefore
   /// replace the caller's reference with a different object, and the caller's variable reflects
   /// that after the call.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
   /// <summary>
   /// The InRect variants add a rectangle struct passed by value with [In], so changes the callee
   /// makes to the rectangle are not copied back.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
   /// <summary>
   /// The closest hot-spot and anchor methods write their result through ref integers and return a
   /// one-byte flag. Because the parameters are ref, the caller's starting values are visible to
   /// the callee.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
   /// <summary>
   /// This converts an anchor index to a coordinate pair, and ClosestAnchor_Index above goes the
   /// other way. Index validity is not declared.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
   void HighLight();
   void ConnectivelyInValidate();
   void HideNetConnects();
   void ShowNetConnects();
   void HideNetJumpers();
   void ShowNetJumpers();
   /// <summary>
   /// SetState_FromParameters and PrepareForParametricPlacement both read a parameter list and
   /// return a one-byte flag.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   /// <summary>
   /// Coordinates are Int32 and angles are Double. The declaration does not state the angle unit.
   /// </summary>
   void FreeRotate(System.Int32 argx, System.Int32 argy);
   void MoveByXY(System.Int32 argx, System.Int32 argy);
   void FastMoveByXY(System.Int32 argx, System.Int32 argy);
   void MoveToXY(System.Int32 argx, System.Int32 argy);
   void SetState_RotateBy(System.Double argRotationAngle);
   /// <summary>
   /// The swap and mirror methods take an Int32 axis and a mirror-operation enum, in the same
   /// argument order.
   /// </summary>
   void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
   void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
   void SetState_SwapLayerPairs();
   /// <summary>
   /// This rotation takes the pivot first and the angle last, as two Int32 values followed by a
   /// Double.
   /// </summary>
   void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
   /// <summary>
   /// These identifier and description strings each come back as BSTRs, copied into managed strings
   /// and freed on return.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_Identifier();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_DescriptorString();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_DetailString();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_Handle();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
   void ResetIndex();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_ShortDescriptorString();
   /// <summary>
   /// The unversioned import and export methods come first, followed by the Version4, Version6 and
   /// Version7 pairs, then RequiredParamterSpace, then the Version3 pair. Only the Version3 export
   /// returns a boolean.
   /// </summary>
   void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   System.Int32 RequiredParamterSpace();
   void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   /// <summary>
   /// ApplyPadTransformation returns a primitive interface, and RevertPadTransformation takes no
   /// argument. The flag parameter name is spelled as it stands.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] System.Boolean argAplyExtendData);
   void RevertPadTransformation();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsRoom();
   RT_PCB.TObjectId GetState_ObjectIdUseOwner();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_LockedUseOwner();
   /// <summary>
   /// MaskExpansion returns an Int32 per mask layer, and HasMaskExpansion returns a one-byte flag
   /// for the same kind of layer argument.
   /// </summary>
   System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
   void NormalizeComponentRotation();
   void RemoveFromGraphicalView();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean HasPasteMaskExpansion();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean HasSolderMaskExpansion();
   /// <summary>
   /// The touching tracks and arcs are collected into a container that the caller supplies, as an
   /// interface pointer the callee can fill. Two one-byte flags follow it.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argIsLastState, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argTreatViasAsTracks);
   /// <summary>
   /// This collects into a caller-supplied container for a single layer, passed by value, and
   /// returns nothing.
   /// </summary>
   void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
   void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   /// <summary>
   /// The calculated getters return single values: mostly Int32, plus one topology enum, one
   /// paste-mask boolean and one plane-connect-style enum.
   /// </summary>
   System.Int32 GetState_Calculated_RoutingMinWidth();
   RT_PCB.TNetTopology GetState_Calculated_Topology();
   System.Int32 GetState_Calculated_RoutingViaWidth();
   System.Int32 GetState_Calculated_ReliefConductorWidth();
   System.Int32 GetState_Calculated_ReliefEntries();
   System.Int32 GetState_Calculated_ReliefAirGap();
   System.Int32 GetState_Calculated_PasteMaskExpansion();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetState_Calculated_PasteMaskEnabled();
   System.Int32 GetState_Calculated_SolderMaskExpansion();
   System.Int32 GetState_Calculated_PowerPlaneClearance();
   System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
   RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
   /// <summary>
   /// The pair converts between a percentage (Double) and an expansion (Int32) on a layer. The
   /// expansion is an integer, so a fractional result cannot be carried, and converting a
   /// percentage to an expansion and back may not give the starting percentage.
   /// </summary>
   System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);
   System.Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
   /// <summary>
   /// Selected has both SetProperty_Selected and SetSelectedBitField as separate slots with the
   /// same boolean signature. The declaration does not say how they differ.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_Selected();
   void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean DisplayOnHiddenLayers();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean PrimUsed();
   void SetPrimUsed([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   /// <summary>
   /// DRCError is read-only here. Its paired setter is named SetRealTimeDRCError rather than
   /// SetDRCError.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean DRCError();
   void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean MiscFlag1();
   void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean MiscFlag2();
   void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean MiscFlag3();
   void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   /// <summary>
   /// The flag accessors from here on follow one pattern: a getter returning one byte, then a
   /// setter taking one byte. IsGroup and IsSmartUnion have no setter.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean EnableDraw();
   void SetEnableDraw([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean Moveable();
   void SetMoveable([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetUserRouted();
   void SetUserRouted([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean TearDrop();
   void SetTearDrop([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsTenting();
   void SetIsTenting([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsTenting_Top();
   void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsTenting_Bottom();
   void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsPasteEnabled_Top();
   void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsPasteEnabled_Bottom();
   void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   /// <summary>
   /// The fabrication and assembly test-point flags are split into top and bottom, each with its
   /// own getter and setter slots.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsTestPoint_Top();
   void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsTestPoint_Bottom();
   void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsAssyTestPoint_Top();
   void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsAssyTestPoint_Bottom();
   void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsGroup();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsKeepout();
   void SetIsKeepout([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsSmartUnion();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean AllowGlobalEdit();
   void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean PolygonOutline();
   void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean TempLocked();
   void SetTempLocked([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   /// <summary>
   /// The membership flags (board, polygon, component, net, coordinate, dimension, polygon
   /// unshelving) are separate one-byte flags. They are distinct from the group links exposed
   /// through the OperState accessors above.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InBoard();
   void SetInBoard([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InPolygon();
   void SetInPolygon([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InComponent();
   void SetInComponent([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InNet();
   void SetInNet([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InCoordinate();
   void SetInCoordinate([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InDimension();
   void SetInDimension([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InPolygonUnshelving();
   void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsElectricalPrim();
   /// <summary>
   /// IsSaveable takes the required file format version as an enum argument, so it answers per
   /// version, not once for the object.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
   /// <summary>
   /// The highlight color, like the other colors here, is returned as an unsigned 32-bit value.
   /// </summary>
   System.UInt32 GetHighLightColor();
   /// <summary>
   /// Three of the logical lookups return the group interface, but the differential pair returns
   /// the primitive interface.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalNet();
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalComponent();
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalPolygon();
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
   /// <summary>
   /// The board origin is read one coordinate at a time, as two Int32 values.
   /// </summary>
   System.Int32 GetBoardOriginX();
   System.Int32 GetBoardOriginY();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean DrawUsingViolationColor();
   /// <summary>
   /// HandleNeeded, CreateHandle and DestroyHandle are three separate slots. CreateHandle and
   /// DestroyHandle take no arguments and return nothing.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean HandleNeeded();
   void CreateHandle();
   void DestroyHandle();
   void ResetUniqueIds();
   void ResetGuids();
   /// <summary>
   /// There are eight arguments in a fixed order: enable, color, opacity, z, height, then three
   /// Single scales. The scales are all Single, so transposing them at a call site compiles without
   /// complaint.
   /// </summary>
   void SetState_Preview([MarshalAs(UnmanagedType.I1)] System.Boolean argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);
   /// <summary>
   /// The nets are gathered into a container the caller supplies, which must be passed in as an
   /// interface pointer.
   /// </summary>
   void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
   void SwapAssemblyTestPoint();
   void SwapFabricationTestPoint();
   void SwapTenting();
   /// <summary>
   /// Equality is tested against another primitive interface, and the result comes back as one
   /// byte.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean HasOwnPropertiesDialog();
   /// <summary>
   /// The forbidden layers come back as a layer-set interface; the default layer for placement
   /// comes back as a layer wrapper by value.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetForbiddenLayers();
   RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
   /// <summary>
   /// The by-kind and by-kind-map variants return a one-byte flag, while the by-layer variant
   /// returns nothing and takes its two arguments in the opposite order: board first, then map.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
   void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
   /// <summary>
   /// This returns a geometric data-model primitive, a different interface type from the plain
   /// data-model primitive returned by GetProperty_DMPrimitive.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
   void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsSplitPlaneRegion();
   void SetKeepoutIfPrimOnKeepOutLayer();
   [return: MarshalAs(UnmanagedType.BStr)] System.String HelpObjectIDStrings();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsData3DDefined();
   void NewSharedUnion();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean NeedsToProcessSharedUnion();
   /// <summary>
   /// ExpandPrimitive takes a procedure interface and returns nothing.
   /// </summary>
   void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
   void HandleBeforeClear();
   void HandleClear();
   /// <summary>
   /// The rule is stored as a generic primitive interface, and its kind is read back separately as
   /// a rule-kind enum.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetRule();
   void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
   RT_PCB.TRuleKind GetRuleKind();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetProperty_Name();
   void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   void DoCrossProbe();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsCustomDrawViolation();
   /// <summary>
   /// The suffix keeps this highlight slot apart from the parameterless HighLight and DoHighlight.
   /// It takes a highlight manager and a one-byte masking flag.
   /// </summary>
   void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argMasking);
   void MakeViolationLayerCurrent();
   /// <summary>
   /// The rule set is passed by reference with [In], so the marshaler does not copy callee changes
   /// back. The single-kind test below takes the enum by value instead.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
   /// <summary>
   /// GetOriginalPrimitive maps a related primitive back to its original. The link, unlink and
   /// clear methods after it each take a single primitive interface.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
   void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   /// <summary>
   /// This initializer takes the rule and two primitives in that order. The clearance initializers
   /// further down extend the same leading arguments.
   /// </summary>
   void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   /// <summary>
   /// GetPrimitive1 and GetPrimitive2 and their setters are separate slots from GetState_Primitive1
   /// and GetState_Primitive2 further down. The declaration does not say whether they return the
   /// same objects.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
   void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
   void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
   /// <summary>
   /// The custom rect is a rectangle struct by value; its getter and setter are split apart by
   /// GetInvolvedPrims, which keeps its own position in the slot order.
   /// </summary>
   RT_PCB.TCoordRectWrapper GetCustomRect();
   [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
   void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
   /// <summary>
   /// Waiver state is read through two flags and an info interface. Only the info has a setter in
   /// this declaration.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetIsWaiveable();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetIsWaived();
   System.UInt32 GetViolationColor();
   [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
   void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
   void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_Description();
   /// <summary>
   /// Two sub-polygon indices are exposed, one per primitive, as plain Int32 values.
   /// </summary>
   System.Int32 GetSubPolyIndex1();
   System.Int32 GetSubPolyIndex2();
   void SetSubPolyIndex1(System.Int32 argValue);
   void SetSubPolyIndex2(System.Int32 argValue);
   void Init_IViolationImplementation();
   void UpdateDisplayForAssociatedPrimitives();
   /// <summary>
   /// This variant names the two primitives explicitly, while the parameterless one above takes
   /// none.
   /// </summary>
   void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsViolationUnary();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetState_SpecificDetailsString();
   void DoHighlight();
   /// <summary>
   /// Both description methods take a primitive and return a BSTR.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
   [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsValid();
   /// <summary>
   /// The comparison takes the generic violation interface, not this derived interface, so any
   /// violation implementation can be passed.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
   /// <summary>
   /// Replacing and adding primitives each take a single primitive interface and return nothing.
   /// </summary>
   void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   /// <summary>
   /// GetBoundingRect and SetBoundingRect use a rectangle struct. They are separate slots from the
   /// four-integer GetState_BoundingRectangle methods above.
   /// </summary>
   RT_PCB.TCoordRectWrapper GetBoundingRect();
   void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
   /// <summary>
   /// The circle radius is Int32. GetProperty_Location is a separate slot from GetState_Location
   /// above, though both return the same point struct type.
   /// </summary>
   System.Int32 GetProperty_CircleRadius();
   RT_PCB.TCoordPointWrapper GetProperty_Location();
   void SetProperty_CircleRadius([In] System.Int32 argValue);
   void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
   /// <summary>
   /// The two clearance initializers are distinct slots that differ only by the Int32 argGap
   /// inserted after argPrim2. With seven arguments the first overload is chosen, and with eight
   /// the second, with every later argument shifted by one.
   /// </summary>
   void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] System.Boolean argIsHoleClearanceViolation);
   void InitAfterCreation_IClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, System.Int32 argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] System.Boolean argIsHoleClearanceViolation);
   /// <summary>
   /// The arrow lines come back as TCoordLine structs, while the V lines come back as point-array
   /// interfaces, so the two are handled differently by the marshaler.
   /// </summary>
   RT_PCB.TCoordLine GetProperty_1StArrowLine();
   [return: MarshalAs(UnmanagedType.Interface)] PointArray_intf.IPointArray GetProperty_1StVLine();
   RT_PCB.TCoordLine GetProperty_2NdArrowLine();
   [return: MarshalAs(UnmanagedType.Interface)] PointArray_intf.IPointArray GetProperty_2NdVLine();
   /// <summary>
   /// IsSameNet and IsShort are one-byte getters. Only IsSameNet has a setter in this declaration.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_IsSameNet();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_IsShort();
   /// <summary>
   /// The item names and types come in numbered pairs for the two sides. Getters are grouped first
   /// and setters later.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetProperty_ItemName1();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetProperty_ItemName2();
   RT_PCB.TMatrixItemType GetProperty_ItemType1();
   RT_PCB.TMatrixItemType GetProperty_ItemType2();
   /// <summary>
   /// The rule value is Int32, while the text angle is a Double; the unit of the angle is not
   /// stated.
   /// </summary>
   System.Int32 GetProperty_RuleValue();
   System.Double GetProperty_TextAngle();
   RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_ValueIsIntit();
   [return: MarshalAs(UnmanagedType.BStr)] System.String GetProperty_ViolationText();
   /// <summary>
   /// This setter comes before the matching getter, which is declared further down. Slot order
   /// follows declaration order, not getter and setter pairing.
   /// </summary>
   void SetProperty_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_IsSameNet([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_ItemName1([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   void SetProperty_ItemName2([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);
   void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);
   void SetProperty_RuleValue([In] System.Int32 argValue);
   /// <summary>
   /// The two violation points are set and read as point structs by value, one slot each for point
   /// 1 and point 2.
   /// </summary>
   void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);
   void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);
   [return: MarshalAs(UnmanagedType.I1)] System.Boolean GetProperty_IsHoleClearanceViolation();
   RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
   RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
   /// <summary>
   /// The setter for the ValueIsIntit flag comes well after its getter; both are one byte wide.
   /// </summary>
   void SetProperty_ValueIsIntit([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// Gap and text height are Int32, and the actual clearance is a Double. GetState_ActualClearance
   /// is the last slot, so appending members after it leaves every existing slot where it is.
   /// </summary>
   System.Int32 GetProperty_Gap();
   System.Int32 GetProperty_TextHeight();
   System.Double GetState_ActualClearance();
}
}
