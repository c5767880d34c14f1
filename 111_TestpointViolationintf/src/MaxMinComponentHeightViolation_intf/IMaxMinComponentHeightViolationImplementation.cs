/*
 * Declares the COM vtable contract for a component height violation object, so that native code
 * and managed code can call each other's implementation through one interface pointer. The
 * interface derives from a centered custom-drawn violation interface but repeats the inherited
 * members with the new modifier. With an IUnknown-based interface the runtime builds the vtable
 * only from the members declared in this interface, in source order after the three IUnknown
 * slots. The members without new come last: an initializer that takes a rule, two primitives and
 * an integer height, and getters for two center lines, a height line, a text location, a triangle
 * and a violation text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces;
using Melnotro.Dxp.Interfaces;
using PCBDataModel.Interfaces.ManagedType;
using PCBDataModel.Interfaces.ManagedType.ManagedGenericViolation;
using PCBDataModel.Interfaces.Primitive;
using RT_PCB;
using AbstractContainer_intf;
using AbstractViolation_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseCustomDrawViolation_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using GenericViolation_intf;
using HighlightManager_intf;
using PCBDataModel.Kernel.PCB.Common;
using RT_Coordinate;
using RT_ParameterList;
using PCBDataModel.Kernel.Common;
using PCBDataModel.Interfaces.Primitive.Base;
using PCBDataModel.Interfaces.PrimitiveInterfaces;

namespace MaxMinComponentHeightViolation_intf {
  /// EDPInterface: IMaxMinComponentHeightViolationImplementation
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [GuidAttribute("4915f364-2389-5129-8920-3ee8634e418f")]
  public interface IMaxMinComponentHeightViolationImplementation : BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation {
    /// <summary>
    /// The new modifier hides the same-named base member. It is needed because the runtime does not
    /// place base interface members in an IUnknown interface's vtable. Each line below owns the
    /// next vtable slot. Inserting, deleting or reordering a line shifts every later slot, and
    /// native calls then land on a different method than the managed signature describes. The
    /// returned IntPtr is a plain pointer-sized value: the marshaler does no reference counting or
    /// conversion on it.
    /// </summary>
    new IntPtr GetOrCreateNativeWrapper();
    /// <summary>
    /// The IntPtr is passed by value. Whatever it points to is not tracked by the runtime, so its
    /// lifetime is up to the two sides of the call.
    /// </summary>
    new void SetNativeWrapper(IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// COM interop marshals bool as a two-byte VARIANT_BOOL by default. I1 narrows it to a single
    /// byte, so the native side must read a one-byte flag here. The same pattern repeats for the
    /// boolean parameters and return values below.
    /// </summary>
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// The getter and setter form a pair of raw pointer slots. The managed side only moves the
    /// address back and forth and never dereferences it.
    /// </summary>
    new IntPtr GetProperty_vQuadTreeNode();
    new void SetProperty_vQuadTreeNode([In] IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// CopyTo receives the target as an interface pointer plus the same copy mode that Replicate
    /// takes. Replicate instead returns its object through the return slot.
    /// </summary>
    new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    new void PushSelfOnly();
    new void PushState(RT_PCB.TCopyMode argCopyMode);
    new void PopState();
    new void ClearLastState();
    /// <summary>
    /// The four rectangle coordinates are ref ints, so C# requires the caller to assign them before
    /// the call. Each is passed as a pointer and read back after the callee writes to it. For
    /// example, a caller can start all four at zero and read the filled rectangle afterwards.
    /// </summary>
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// This returns the same kind of rectangle as a TCoordRectWrapper struct by value, rather than
    /// through four ref parameters.
    /// </summary>
    new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    /// <summary>
    /// Both InitAfterCreation overloads occupy their own vtable slots in this order. C# picks one
    /// by argument list, but the native side sees two distinct methods.
    /// </summary>
    new void InitAfterCreation();
    new void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    new void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The Guid travels by value as a 16-byte struct, both when returned and when passed to
    /// SetGuid.
    /// </summary>
    new Guid GetGuid();
    new void SetGuid([In] Guid argGuid);
    /// <summary>
    /// The three bit-field setters take masks of different widths: ushort, byte and ushort. The
    /// width must match the native field, or the upper bytes are dropped or read from garbage.
    /// </summary>
    new void SetBitField1(ushort argMask);
    new void SetBitField2(byte argMask);
    new void SetBitField3(ushort argMask);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InSelectionMemory(int argMemoryIndex);
    new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsPreRoute();
    new void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd1();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd2();
    new void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowDashedDraw();
    new void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowHatchedDraw();
    new void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_WasInBoard();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InBackground();
    new void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The mechanical layer kind map is exchanged as an interface pointer in both directions, so
    /// getter and setter share one object rather than copying a value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    new void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
    /// <summary>
    /// These getters return fixed-width unsigned and signed integers (ushort, byte, int, uint). The
    /// widths are part of the slot signature the native side expects.
    /// </summary>
    new ushort GetBitField1();
    new byte GetState_BitField2();
    new ushort GetState_BitField3();
    new int GetState_IndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InDRCCheck();
    new uint GetState_LocalUniqueID();
    new ushort GetState_vIndex();
    new ushort GetState_vTag();
    new void SetState_IndexForSave([In] int argValue);
    new void SetState_vIndex([In] ushort argValue);
    new void SetState_vTag([In] ushort argValue);
    new void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The Direct getters and setters sit in separate slots from the non-Direct ones further down.
    /// Both groups must stay, even though their signatures coincide.
    /// </summary>
    new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
    new void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
    new int GetState_PasteMaskManualExpansionDirect();
    new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
    new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
    new void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
    new int GetState_SolderMaskManualExpansionDirect();
    new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
    new int GetState_PasteMaskExpansion();
    new int GetState_PasteMaskManualExpansion();
    new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
    new int GetState_SolderMaskExpansion();
    new int GetState_SolderMaskManualExpansion();
    new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
    /// <summary>
    /// These setters omit [In], unlike the Direct ones. For value types passed by value this makes
    /// no difference to marshaling.
    /// </summary>
    new void SetState_PasteMaskExpansion(int argValue);
    new void SetState_PasteMaskManualExpansion(int argValue);
    new void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
    new void SetState_SolderMaskExpansion(int argValue);
    new void SetState_SolderMaskManualExpansion(int argValue);
    new void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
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
    new void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DynamicDraw();
    new void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_UniqueID();
    new void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DrawAsPreview();
    new void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The propagation delay is a double, which is an eight-byte value on both sides.
    /// </summary>
    new double GetState_PropagationDelay();
    new void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// TObjectId is returned by value as an enum. The native return type must have the same size.
    /// </summary>
    new RT_PCB.TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetQueuedForRedraw();
    new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The layer wrapper struct is passed and returned by value with no MarshalAs, so it keeps its
    /// default struct layout across the boundary.
    /// </summary>
    new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsModified();
    /// <summary>
    /// Colours are exchanged as uint here and in the preview colour pair below. Opacity is a float.
    /// </summary>
    new uint GetDRCErrorColor();
    new RT_PCB.TDRCState GetDRCState();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskEnabled();
    new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualEnabled();
    new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskUsePercent();
    new void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new double GetState_PasteMaskPercent();
    new void SetState_PasteMaskPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualUsePercent();
    new void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    new double GetState_PasteMaskManualPercent();
    new void SetState_PasteMaskManualPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetOperState_IsModifying();
    new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The selection memory flags are exchanged as a single byte. This is separate from the indexed
    /// get and set of InSelectionMemory above.
    /// </summary>
    new byte GetOperState_SelectionMemoryFlags();
    new void SetOperState_SelectionMemoryFlags(byte argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The connective node pointer, like the FFPGA pin pointer further down, is an opaque address
    /// that the managed side only stores and returns.
    /// </summary>
    new IntPtr GetOperState_ConnectiveNode();
    new void SetOperState_ConnectiveNode(IntPtr argValue);
    new uint GetOperState_PreviewColor();
    new void SetOperState_PreviewColor(uint argValue);
    new float GetOperState_PreviewOpacity();
    new void SetOperState_PreviewOpacity(float argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    new void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    new void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    new void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    new void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    new void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    new IntPtr GetOperState_FFPGAPin();
    new void SetOperState_FFPGAPin(IntPtr argValue);
    new int GetOperState_SubPolyIndex();
    new void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// The deletion, touch and creation timestamps are uint values passed by value. The interface
    /// does no conversion on them.
    /// </summary>
    new uint GetOperState_DeletionTimestamp();
    new void SetOperState_DeletionTimestamp(uint argValue);
    new uint GetOperState_TouchTimestamp();
    new void SetOperState_TouchTimestamp(uint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    new void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    new void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    new void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    [return: MarshalAs(UnmanagedType.Interface)]
    new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    new void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    new void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    new void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vNet();
    new void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    new int GetOperState_UnionIndex();
    new void SetOperState_UnionIndex(int argValue);
    new uint GetOperState_CreationTimestamp();
    new void SetOperState_CreationTimestamp(uint argValue);
    new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_KeepoutEnabled();
    /// <summary>
    /// The expression index is an int. The result is set through a one-byte boolean passed by
    /// value.
    /// </summary>
    new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Clear();
    new void SwapLayerPairsForCustomMaskLayers();
    /// <summary>
    /// The custom pad shape export and import both work on an IParameterList interface pointer that
    /// the caller supplies.
    /// </summary>
    new void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// The modify calls take one or two one-byte flags. EndModify and CheckEndModify pass their
    /// event data as an opaque IntPtr, and the marshaler does not interpret it.
    /// </summary>
    new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    new void EndModify([In] IntPtr argEventData);
    new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    new void CheckEndModify([In] IntPtr argEventData);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    new void SetState_Default();
    new RT_PCB.TCoordPointWrapper GetState_Location();
    /// <summary>
    /// The native side binds by slot position only, so member names matter only to managed code
    /// compiled against them. Getstate_x, Getstate_y and similar names stand as written for those
    /// callers.
    /// </summary>
    new int Getstate_x();
    new int Getstate_y();
    /// <summary>
    /// The location is exchanged as a TCoordPointWrapper struct by value. The x and y accessors
    /// around it work on single int coordinates.
    /// </summary>
    new void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    new void Setstate_x(int argx);
    new void Setstate_y(int argy);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_StrictHitTest(int argHitX, int argHitY);
    new int ViolationCount();
    new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ObjectIDString();
    /// <summary>
    /// The graphical interface argument is an object marshaled as an interface pointer. The result
    /// is a TChangeScope enum returned by value. Import_FromUser_Execute uses the same signature
    /// between the PreProcess and PostProcess slots.
    /// </summary>
    new RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    new void Import_FromUser_PreProcess();
    new RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
    /// <summary>
    /// The spatial warehouse registration pair takes the board as a primitive interface pointer.
    /// The primary warehouse pair takes no arguments.
    /// </summary>
    new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    new void HighLight();
    new void ConnectivelyInValidate();
    new void HideNetConnects();
    new void ShowNetConnects();
    new void HideNetJumpers();
    new void ShowNetJumpers();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Moves and rotations take int coordinates. The rotation angle is a double.
    /// </summary>
    new void FreeRotate(int argx, int argy);
    new void MoveByXY(int argx, int argy);
    new void FastMoveByXY(int argx, int argy);
    new void MoveToXY(int argx, int argy);
    new void SetState_RotateBy(double argRotationAngle);
    /// <summary>
    /// The axis is an int, and the mirror operation is a TMirrorOperation enum passed by value.
    /// </summary>
    new void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    new void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    new void SetState_SwapLayerPairs();
    new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_DragTest(int argPntX, int argPntY);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Identifier();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DetailString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Handle();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    new void ResetIndex();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ShortDescriptorString();
    new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// The versioned import and export slots appear in the order 4, 6, 7 and then 3, and that order
    /// is part of the vtable. Export_ToParameters_Version3 returns a one-byte boolean where the
    /// other exports return nothing.
    /// </summary>
    new void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    new int RequiredParamterSpace();
    new void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    new void RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRoom();
    new RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_LockedUseOwner();
    /// <summary>
    /// The mask layer is passed by value as a layer wrapper struct. The expansion comes back as an
    /// int.
    /// </summary>
    new int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    new void NormalizeComponentRotation();
    new void RemoveFromGraphicalView();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasPasteMaskExpansion();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasSolderMaskExpansion();
    /// <summary>
    /// The caller supplies the container that receives results. Two one-byte flags follow, and the
    /// boolean return is a separate byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    new int GetState_Calculated_RoutingMinWidth();
    new RT_PCB.TNetTopology GetState_Calculated_Topology();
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
    new RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// These two conversions mirror each other's types. One takes a double percentage and returns
    /// an int expansion, the other takes an int expansion and returns a double, both for a given
    /// layer.
    /// </summary>
    new int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    new double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Selected();
    /// <summary>
    /// SetProperty_Selected and SetSelectedBitField take the same one-byte flag but occupy
    /// different slots.
    /// </summary>
    new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DisplayOnHiddenLayers();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrimUsed();
    new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DRCError();
    new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag1();
    new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag2();
    new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag3();
    new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool EnableDraw();
    new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Moveable();
    new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetUserRouted();
    new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TearDrop();
    new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting();
    new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting_Top();
    new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting_Bottom();
    new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsPasteEnabled_Top();
    new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsPasteEnabled_Bottom();
    new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTestPoint_Top();
    new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTestPoint_Bottom();
    new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsAssyTestPoint_Top();
    new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsAssyTestPoint_Bottom();
    new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsGroup();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsKeepout();
    new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSmartUnion();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool AllowGlobalEdit();
    new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PolygonOutline();
    new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TempLocked();
    new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InBoard();
    new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InPolygon();
    new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InComponent();
    new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InNet();
    new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InCoordinate();
    new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InDimension();
    new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InPolygonUnshelving();
    new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsElectricalPrim();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    new uint GetHighLightColor();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalNet();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalComponent();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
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
    /// Eight arguments share one slot: a one-byte boolean, a uint colour, a float opacity, two ints
    /// and three floats. Each width and position must match the native parameter list exactly.
    /// </summary>
    new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    new void SwapAssemblyTestPoint();
    new void SwapFabricationTestPoint();
    new void SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one-byte booleans.
    /// TryReplaceLayerByLayer returns nothing and takes its board and map arguments in the opposite
    /// order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
    new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSplitPlaneRegion();
    new void SetKeepoutIfPrimOnKeepOutLayer();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string HelpObjectIDStrings();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsData3DDefined();
    new void NewSharedUnion();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool NeedsToProcessSharedUnion();
    new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    new void HandleBeforeClear();
    new void HandleClear();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetRule();
    new void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
    new RT_PCB.TRuleKind GetRuleKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Name();
    new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    new void DoCrossProbe();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsCustomDrawViolation();
    /// <summary>
    /// The highlight manager is passed as an interface pointer together with a one-byte masking
    /// flag. This slot is distinct from the parameterless HighLight earlier in the list.
    /// </summary>
    new void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
    new void MakeViolationLayerCurrent();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
    new void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// The three-argument initializer takes a rule and two primitives. The height-specific
    /// initializer at the end takes the same three plus an int height.
    /// </summary>
    new void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
    /// <summary>
    /// SetPrimitive1 and SetPrimitive2 sit after the matching getters. GetState_Primitive1 and
    /// GetState_Primitive2 further down are separate slots.
    /// </summary>
    new void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
    new void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
    /// <summary>
    /// GetCustomRect and SetCustomRect are not adjacent because GetInvolvedPrims lies between them
    /// in the native layout.
    /// </summary>
    new RT_PCB.TCoordRectWrapper GetCustomRect();
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
    new void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsWaiveable();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsWaived();
    new uint GetViolationColor();
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
    new void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
    new void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Description();
    /// <summary>
    /// The two sub-polygon indexes are plain ints with their own get and set slots.
    /// </summary>
    new int GetSubPolyIndex1();
    new int GetSubPolyIndex2();
    new void SetSubPolyIndex1(int argValue);
    new void SetSubPolyIndex2(int argValue);
    new void Init_IViolationImplementation();
    new void UpdateDisplayForAssociatedPrimitives();
    /// <summary>
    /// This variant takes the two primitives explicitly, as interface pointers, where the
    /// parameterless update before it takes none.
    /// </summary>
    new void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsViolationUnary();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_SpecificDetailsString();
    new void DoHighlight();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsValid();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
    new void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    /// <summary>
    /// These are the last members carried over with new. The bounding rectangle, circle radius and
    /// location exchange structs and ints by value.
    /// </summary>
    new RT_PCB.TCoordRectWrapper GetBoundingRect();
    new void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
    new int GetProperty_CircleRadius();
    new RT_PCB.TCoordPointWrapper GetProperty_Location();
    new void SetProperty_CircleRadius([In] int argValue);
    new void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
    /// <summary>
    /// This is the first slot that belongs to this interface alone, so it has no new modifier.
    /// Appending after the final member is the only change that leaves all earlier slots where
    /// native callers expect them. The component height is a four-byte int passed by value after
    /// the three interface pointers.
    /// </summary>
    void InitAfterCreation_IMaxMinComponentHeightViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, int argCompHeight);
    /// <summary>
    /// The two center lines and the height line are returned as TCoordLine structs by value with
    /// default layout.
    /// </summary>
    RT_PCB.TCoordLine GetProperty_CenterLine1();
    RT_PCB.TCoordLine GetProperty_CenterLine2();
    RT_PCB.TCoordLine GetProperty_HeightLine();
    /// <summary>
    /// The text location uses the same point wrapper struct as the location members above.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
    /// <summary>
    /// The triangle type is referenced by its full name because its namespace is not imported with
    /// a using directive.
    /// </summary>
    Melnotro.Pcb.Datamodel.Interfaces.Common.TCoordTriangle GetProperty_TriangleSym();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ViolationText();
  }
}
