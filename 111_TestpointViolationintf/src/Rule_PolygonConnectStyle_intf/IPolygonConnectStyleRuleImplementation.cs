/*
 * Declares the COM contract for a polygon connect style rule object, which combines rule scoping
 * and checking, primitive geometry, flags and state, parameter-list import and export, and connect
 * parameters kept per TPolygonConnectPrimitiveType. Because the interface is IUnknown-based, its
 * vtable after the three IUnknown slots consists of exactly the members written here, in
 * declaration order, so native callers bind to slot positions, not names. Integers, floats, enums
 * and wrapper values cross by value, booleans as one byte, strings as BSTRs, objects as interface
 * pointers and opaque handles as IntPtr. The interface holds no state or logic itself; the
 * implementing object serves every call.
 */
namespace Rule_PolygonConnectStyle_intf;

using System;
using System.Runtime.InteropServices;
using Rule_Abstract_intf;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using Coordinates_intf;
using Datalib0_intf;
using GenericViolation_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using PCBRuleSystem.Interfaces.Rule;
using RT_ParameterList;
using RT_PCB;

/// <summary>
/// The Guid is the interface identifier that native code passes to QueryInterface.
/// InterfaceIsIUnknown gives a vtable with no IDispatch methods, so the interface cannot be called
/// late-bound by name. Changing the Guid, the interface type, or the order or signature of any
/// member below silently breaks existing native callers, because they bind by slot; a new member
/// belongs only where the native vtable has the matching slot. A COM view of this interface takes
/// no slots from the listed base interfaces, so every member native code calls through it has to be
/// declared here.
/// </summary>
[ComVisible(true), Guid("0d90683d-6504-54cd-b054-b941daeb68a8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPolygonConnectStyleRuleImplementation: Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
   /// <summary>
   /// Without PreserveSig, each method's COM signature returns an HRESULT and carries a declared
   /// return value as a trailing out parameter, so failures cross the boundary as HRESULTs and
   /// exceptions rather than as special return values. The native wrapper is exchanged as a raw
   /// pointer-sized IntPtr. The runtime neither reference-counts nor frees it, so its lifetime is
   /// governed entirely outside this interface.
   /// </summary>
   System.IntPtr GetOrCreateNativeWrapper();
   void SetNativeWrapper(System.IntPtr argValue);
   /// <summary>
   /// UnmanagedType.Interface on System.Object marshals the managed wrapper like an IUnknown
   /// pointer, so any COM-visible object fits. The interop layer manages that pointer's reference
   /// count, unlike the IntPtr native wrapper above.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   System.Object GetOrCreateManagedWrapper();
   void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] System.Object argValue);
   /// <summary>
   /// UnmanagedType.I1 sends the flag as a single byte, zero for false and nonzero for true.
   /// Without it, a boolean on a COM interface defaults to a two-byte VARIANT_BOOL, which would
   /// misread the native argument. Every I1 annotation in this interface, on parameters, out values
   /// and returns alike, keeps that one-byte layout and must stay.
   /// </summary>
   void DoDispose([MarshalAs(UnmanagedType.I1)] System.Boolean argDestroyNativeWrapper);
   /// <summary>
   /// The last state comes back typed as IContainedObjectImplementation, the same interface type
   /// that Replicate returns and that CopyTo accepts.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
   /// <summary>
   /// The quad-tree node is another opaque handle: four bytes in a 32-bit process and eight in a
   /// 64-bit one, and the runtime never dereferences or releases it. The same holds for
   /// ConnectiveNode, FFPGAPin and the event data pointers further down.
   /// </summary>
   System.IntPtr GetProperty_vQuadTreeNode();
   void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
   /// <summary>
   /// Replicate hands back a new object through its return slot, while CopyTo writes into the
   /// caller's argP. [In] on an interface pointer only stops the pointer itself from being
   /// marshaled back. The object behind it can still be changed through its own methods, so argP's
   /// target can be altered by the call.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
   void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
   void PushSelfOnly();
   void PushState(RT_PCB.TCopyMode argCopyMode);
   void PopState();
   void ClearLastState();
   /// <summary>
   /// The four coordinates are passed by reference, so the callee receives their addresses and the
   /// caller sees whatever it writes. In C# they must be assigned before the call.
   /// Get_BoundingRectangle instead returns a TCoordRectWrapper by value rather than filling four
   /// variables.
   /// </summary>
   void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
   /// <summary>
   /// The two InitAfterCreation overloads share a name but occupy separate, consecutive vtable
   /// slots. The first takes nothing and the second takes an IPCBDM_Primitive pointer. A native
   /// caller picks one by slot, never by argument type.
   /// </summary>
   void InitAfterCreation();
   void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
   void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   /// <summary>
   /// This per-object Guid is a 16-byte value passed by value in both directions. It has nothing to
   /// do with the interface identifier in the attribute above.
   /// </summary>
   System.Guid GetGuid();
   void SetGuid([In] System.Guid argGuid);
   /// <summary>
   /// The three bit-field setters take a UInt16, a Byte and a UInt16, the same widths that
   /// GetBitField1, GetState_BitField2 and GetState_BitField3 return, so a value read from a getter
   /// can be written back unchanged. A wider C# integer needs an explicit cast, and an unchecked
   /// cast keeps only the low bits: 0x1_0003 cast to UInt16 becomes 0x0003.
   /// </summary>
   void SetBitField1(System.UInt16 argMask);
   void SetBitField2(System.Byte argMask);
   void SetBitField3(System.UInt16 argMask);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
   void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_IsPreRoute();
   void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_DanglingEnd1();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_DanglingEnd2();
   void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_ForceHollowDashedDraw();
   void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_ForceHollowHatchedDraw();
   void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_WasInBoard();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_InBackground();
   void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The layer kind map uses the same IMechanicalLayerKindMap type that TryReplaceLayerByKind and
   /// TryReplaceLayerByKindMap take as their first argument.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
   void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
   System.UInt16 GetBitField1();
   System.Byte GetState_BitField2();
   System.UInt16 GetState_BitField3();
   /// <summary>
   /// IndexForSave is a 32-bit signed value, while vIndex and vTag are 16-bit unsigned and hold 0
   /// to 65535. Storing a larger int requires a cast, and an unchecked cast wraps: 65536 becomes 0
   /// and 70000 becomes 4464. GetState_LocalUniqueID has no setter in this interface.
   /// </summary>
   System.Int32 GetState_IndexForSave();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_InDRCCheck();
   System.UInt32 GetState_LocalUniqueID();
   System.UInt16 GetState_vIndex();
   System.UInt16 GetState_vTag();
   void SetState_IndexForSave([In] System.Int32 argValue);
   void SetState_vIndex([In] System.UInt16 argValue);
   void SetState_vTag([In] System.UInt16 argValue);
   void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// The Direct and non-Direct paste and solder mask accessors are separate slots with identical
   /// types: expansions as Int32 and modes as TMaskExpansionMode. A caller must therefore choose
   /// the intended pair explicitly; nothing in these signatures ties one set to the other.
   /// </summary>
   RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
   void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
   System.Int32 GetState_PasteMaskManualExpansionDirect();
   void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
   RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
   void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
   System.Int32 GetState_SolderMaskManualExpansionDirect();
   void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);
   /// <summary>
   /// GetProperty_DMPrimitive returns the IPCBDM_Primitive type that Init and the second
   /// InitAfterCreation accept. DMGeometricPrimitive further down returns the separate geometric
   /// interface.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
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
   /// Seven Enabled getters are followed by seven setters in the same order: plain, Direct, vNet,
   /// vPolygon, vComponent, vCoordinate and vDimension. Moving a getter next to its setter would
   /// shift every later slot.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Enabled();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Enabled_Direct();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Enabled_vNet();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Enabled_vPolygon();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Enabled_vComponent();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Enabled_vCoordinate();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Enabled_vDimension();
   void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean Get_DynamicDraw();
   void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// Strings cross as BSTRs. On return, the interop layer converts the BSTR to a managed string
   /// and frees it; on input, it allocates a temporary BSTR for the call. A null managed string
   /// crosses as a null BSTR rather than an empty one.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetProperty_UniqueID();
   void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean Get_DrawAsPreview();
   void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   System.Double GetState_PropagationDelay();
   void SetState_PropagationDelay([In] System.Double argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_IsEmbeddedComponentCavity();
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
   void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   RT_PCB.TObjectId GetInstance_ObjectID();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetQueuedForRedraw();
   void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// For parameters passed by value, [In] is already the default direction. Its presence on some
   /// arguments and absence on others, as with the layer wrapper here, changes nothing in how they
   /// are marshaled.
   /// </summary>
   RT_PCB.TV7_LayerWrapper GetInstance_Layer();
   void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetIsModified();
   /// <summary>
   /// The DRC error color, like the preview and highlight colors, is a bare UInt32, and this
   /// interface declares no packing for it.
   /// </summary>
   System.UInt32 GetDRCErrorColor();
   RT_PCB.TDRCState GetDRCState();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_PasteMaskEnabled();
   void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_PasteMaskManualEnabled();
   void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_PasteMaskUsePercent();
   void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// Paste mask percentages are Doubles while expansions elsewhere are Int32, and each percentage
   /// has a companion UsePercent flag. The plain and Manual sets are independent slots with the
   /// same types.
   /// </summary>
   System.Double GetState_PasteMaskPercent();
   void SetState_PasteMaskPercent([In] System.Double argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_PasteMaskManualUsePercent();
   void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   System.Double GetState_PasteMaskManualPercent();
   void SetState_PasteMaskManualPercent([In] System.Double argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetOperState_IsModifying();
   void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   System.Byte GetOperState_SelectionMemoryFlags();
   void SetOperState_SelectionMemoryFlags(System.Byte argValue);
   /// <summary>
   /// Back- and forward-connected primitives are interface pointers, and a null argument crosses as
   /// a null pointer.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
   void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
   void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
   System.IntPtr GetOperState_ConnectiveNode();
   void SetOperState_ConnectiveNode(System.IntPtr argValue);
   /// <summary>
   /// Preview color and opacity use the same types, UInt32 and Single, that SetState_Preview takes
   /// for argColor and argOpacity, so values read here can be passed there directly.
   /// </summary>
   System.UInt32 GetOperState_PreviewColor();
   void SetOperState_PreviewColor(System.UInt32 argValue);
   System.Single GetOperState_PreviewOpacity();
   void SetOperState_PreviewOpacity(System.Single argValue);
   /// <summary>
   /// The five group slots vPolygon, vComponent, vCoordinate, vDimension and vLibComponent each
   /// form a getter-setter pair of IGroupImplementation pointers. vNet is declared separately
   /// further down.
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
   System.IntPtr GetOperState_FFPGAPin();
   void SetOperState_FFPGAPin(System.IntPtr argValue);
   System.Int32 GetOperState_SubPolyIndex();
   void SetOperState_SubPolyIndex(System.Int32 argValue);
   /// <summary>
   /// Deletion, touch and creation timestamps are UInt32, ranging from 0 to 4,294,967,295. A signed
   /// C# int must be cast, and negative values wrap to large unsigned ones, so -1 becomes
   /// 4,294,967,295.
   /// </summary>
   System.UInt32 GetOperState_DeletionTimestamp();
   void SetOperState_DeletionTimestamp(System.UInt32 argValue);
   System.UInt32 GetOperState_TouchTimestamp();
   void SetOperState_TouchTimestamp(System.UInt32 argValue);
   /// <summary>
   /// Violations are exchanged as a whole container object, while ViolationCount returns a separate
   /// Int32.
   /// </summary>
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
   /// The linkage getters VNext, VPrev and VTail are followed by the 3D data getter and only then
   /// by the three linkage setters. That interleaving is part of the slot layout and has to stay as
   /// declared.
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
   System.Int32 GetOperState_UnionIndex();
   void SetOperState_UnionIndex(System.Int32 argValue);
   System.UInt32 GetOperState_CreationTimestamp();
   void SetOperState_CreationTimestamp(System.UInt32 argValue);
   /// <summary>
   /// The keepout restriction set is passed by value as TKeepoutRestrictionsSet, the same type
   /// InKeepoutRestriction accepts, so a set read here can be tested there.
   /// </summary>
   RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
   void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean Get_KeepoutEnabled();
   /// <summary>
   /// Expression results are addressed by a 32-bit index. ExpressionResults_Get returns two
   /// one-byte booleans: its own result and, through the out parameter, argExpressionResult. A C#
   /// caller need not initialize the out variable before the call.
   /// </summary>
   void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argExpressionResult);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean ExpressionResults_Get(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out System.Boolean argExpressionResult);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean ExpressionResults_Clear();
   void SwapLayerPairsForCustomMaskLayers();
   void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   /// <summary>
   /// Init takes the same IPCBDM_Primitive argument type as the second InitAfterCreation overload
   /// but occupies its own slot, so calling one never reaches the other.
   /// </summary>
   void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
   /// <summary>
   /// The modify calls come in four plain and Check-prefixed pairs with matching argument types.
   /// BeginModify and CheckBeginModify take one flag, CancelModify and CheckCancelModify take one
   /// flag, EndCancelModify and CheckEndOrCancelModify take two flags, and EndModify and
   /// CheckEndModify take an IntPtr. Parameter names such as argDoFinishModify versus
   /// argIsFinishModify do not reach COM; only types and order matter. The event data pointer
   /// passes through untouched, and the runtime neither copies nor frees the memory it points to.
   /// </summary>
   void BeginModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
   void EndModify([In] System.IntPtr argEventData);
   void CancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
   void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] System.Boolean argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
   void CheckEndModify([In] System.IntPtr argEventData);
   /// <summary>
   /// C# cannot overload on return type alone. This variant of Replicate has the same TCopyMode
   /// parameter but an IPrimitiveImplementation result, so it needs its own name and slot.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
   RT_PCB.TViewableObjectID GetState_ViewableObjectID();
   void SetState_Default();
   /// <summary>
   /// Location is available both as one TCoordPointWrapper and as separate x and y Int32 accessors,
   /// and each of these is its own slot.
   /// </summary>
   RT_PCB.TCoordPointWrapper GetState_Location();
   System.Int32 Getstate_x();
   System.Int32 Getstate_y();
   void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
   void Setstate_x(System.Int32 argx);
   void Setstate_y(System.Int32 argy);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
   System.Int32 ViolationCount();
   /// <summary>
   /// The bounding rectangle variants share the four-ref-int pattern. Only the OnLayer variant also
   /// takes a layer wrapper first and returns a one-byte boolean, so its coordinates arrive
   /// alongside that flag.
   /// </summary>
   void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_ObjectIDString();
   /// <summary>
   /// The graphical interface argument is a System.Object marshaled like IUnknown, so any COM
   /// object can be passed. Import_FromUser and Import_FromUser_Execute both report a TChangeScope,
   /// while the PreProcess and PostProcess steps return nothing.
   /// </summary>
   RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
   void Import_FromUser_PreProcess();
   RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
   void Import_FromUser_PostProcess();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsHidden();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsFreePrimitive();
   void RepositionInSpatialTree();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean SetState_XSizeYSize();
   void SetState_LayersUsed();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsRedundent();
   void On_RegisterWithPrimaryWarehouse();
   void On_CancelPrimaryWarehouseRegistration();
   void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   /// <summary>
   /// The coordinate collection is passed by reference as an interface pointer, so the callee can
   /// both fill the caller's object and replace it. After the call, the caller's variable may refer
   /// to a different collection, and the returned boolean travels separately. The InRect variants
   /// add a TCoordRectWrapper marked [In].
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
   /// <summary>
   /// ClosestHotSpot and ClosestAnchor_Coord write coordinates into two ref Int32 variables, and
   /// ClosestAnchor_Index writes a single index instead. AnchorIndexToCoord takes an Int32 anchor
   /// index and fills a coordinate pair. Each of the four also returns a one-byte boolean.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
   void HighLight();
   void ConnectivelyInValidate();
   void HideNetConnects();
   void ShowNetConnects();
   void HideNetJumpers();
   void ShowNetJumpers();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   /// <summary>
   /// Movement calls take integer x and y values, while rotations take a Double angle, and
   /// SetState_RotateAroundXY combines both. The mirror and side-swap calls pass an Int32 axis plus
   /// a TMirrorOperation.
   /// </summary>
   void FreeRotate(System.Int32 argx, System.Int32 argy);
   void MoveByXY(System.Int32 argx, System.Int32 argy);
   void FastMoveByXY(System.Int32 argx, System.Int32 argy);
   void MoveToXY(System.Int32 argx, System.Int32 argy);
   void SetState_RotateBy(System.Double argRotationAngle);
   void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
   void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
   void SetState_SwapLayerPairs();
   void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_Identifier();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_DescriptorString();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_DetailString();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_Handle();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
   void ResetIndex();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_ShortDescriptorString();
   /// <summary>
   /// The parameter import and export calls come in plain, Version4, Version6, Version7 and
   /// Version3 forms, each taking an IParameterList pointer. Export_ToParameters_Version3 is the
   /// only exporter here that returns a boolean. RequiredParamterSpace sits between the Version7
   /// pair and the Version3 pair in the slot order.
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
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
   /// <summary>
   /// ApplyPadTransformation takes a single one-byte flag and returns a primitive interface, while
   /// RevertPadTransformation takes and returns nothing.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] System.Boolean argAplyExtendData);
   void RevertPadTransformation();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsRoom();
   RT_PCB.TObjectId GetState_ObjectIdUseOwner();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_LockedUseOwner();
   System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
   void NormalizeComponentRotation();
   void RemoveFromGraphicalView();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean HasPasteMaskExpansion();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean HasSolderMaskExpansion();
   /// <summary>
   /// GetTouchingTracksArcs receives a caller-owned container pointer plus two one-byte flags and
   /// returns a boolean. The container is passed [In], so results can only reach the caller through
   /// changes made to that container object. The same holds for GetTouchedPadVia, which returns
   /// nothing.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argIsLastState, [In, MarshalAs(UnmanagedType.I1)] System.Boolean argTreatViasAsTracks);
   void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
   void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   /// <summary>
   /// The Calculated getters take no arguments. They return plain values: Int32 widths, entries,
   /// gaps, expansions and clearances, a TNetTopology, a TPlaneConnectStyle and a boolean for the
   /// paste mask. Whatever they depend on is therefore resolved inside the implementing object.
   /// </summary>
   System.Int32 GetState_Calculated_RoutingMinWidth();
   RT_PCB.TNetTopology GetState_Calculated_Topology();
   System.Int32 GetState_Calculated_RoutingViaWidth();
   System.Int32 GetState_Calculated_ReliefConductorWidth();
   System.Int32 GetState_Calculated_ReliefEntries();
   System.Int32 GetState_Calculated_ReliefAirGap();
   System.Int32 GetState_Calculated_PasteMaskExpansion();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_Calculated_PasteMaskEnabled();
   System.Int32 GetState_Calculated_SolderMaskExpansion();
   System.Int32 GetState_Calculated_PowerPlaneClearance();
   System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
   RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
   /// <summary>
   /// The percentage and expansion conversions form a per-layer pair: one turns a Double percentage
   /// into an Int32 expansion, the other turns an Int32 expansion into a Double percentage. Because
   /// the expansion is an Int32, a round trip need not return the starting percentage.
   /// </summary>
   System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);
   System.Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
   /// <summary>
   /// Most flag members below are one-byte getter and setter pairs whose setters all name their
   /// argument argB, but the pairing is not uniform. There are two selection setters,
   /// SetProperty_Selected and SetSelectedBitField, for one getter. DisplayOnHiddenLayers, IsGroup,
   /// IsSmartUnion and IsElectricalPrim have no setter.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_Selected();
   void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean DisplayOnHiddenLayers();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean PrimUsed();
   void SetPrimUsed([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   /// <summary>
   /// DRCError is followed by SetRealTimeDRCError rather than by a setter of the same name.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean DRCError();
   void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean MiscFlag1();
   void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean MiscFlag2();
   void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean MiscFlag3();
   void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean EnableDraw();
   void SetEnableDraw([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean Moveable();
   void SetMoveable([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetUserRouted();
   void SetUserRouted([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean TearDrop();
   void SetTearDrop([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsTenting();
   void SetIsTenting([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsTenting_Top();
   void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsTenting_Bottom();
   void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsPasteEnabled_Top();
   void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsPasteEnabled_Bottom();
   void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsTestPoint_Top();
   void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsTestPoint_Bottom();
   void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsAssyTestPoint_Top();
   void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsAssyTestPoint_Bottom();
   void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsGroup();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsKeepout();
   void SetIsKeepout([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsSmartUnion();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean AllowGlobalEdit();
   void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean PolygonOutline();
   void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean TempLocked();
   void SetTempLocked([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InBoard();
   void SetInBoard([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InPolygon();
   void SetInPolygon([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InComponent();
   void SetInComponent([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InNet();
   void SetInNet([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InCoordinate();
   void SetInCoordinate([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InDimension();
   void SetInDimension([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InPolygonUnshelving();
   void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsElectricalPrim();
   /// <summary>
   /// IsSaveable takes the target file format as a TAdvPCBFileFormatVersion and answers with a
   /// one-byte flag.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
   System.UInt32 GetHighLightColor();
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IGroupImplementation GetLogicalNet();
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IGroupImplementation GetLogicalComponent();
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IGroupImplementation GetLogicalPolygon();
   [return: MarshalAs(UnmanagedType.Interface)]
   Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
   System.Int32 GetBoardOriginX();
   System.Int32 GetBoardOriginY();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean DrawUsingViolationColor();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean HandleNeeded();
   void CreateHandle();
   void DestroyHandle();
   void ResetUniqueIds();
   void ResetGuids();
   /// <summary>
   /// SetState_Preview takes the whole preview setup as eight arguments in a fixed order: a
   /// one-byte enable flag, a UInt32 color, a Single opacity, Int32 Z and height, and three Single
   /// scale values SX, SY and SZ. Swapping two Singles or two Int32s compiles and marshals without
   /// complaint but passes the wrong values.
   /// </summary>
   void SetState_Preview([MarshalAs(UnmanagedType.I1)] System.Boolean argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);
   void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
   void SwapAssemblyTestPoint();
   void SwapFabricationTestPoint();
   void SwapTenting();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean HasOwnPropertiesDialog();
   /// <summary>
   /// The layer replacement calls do not share an argument order. TryReplaceLayerByKind takes the
   /// map, then the kind, then the board, and TryReplaceLayerByKindMap takes the map, then the
   /// board. TryReplaceLayerByLayer takes the board first and an ILayersMap second, and it returns
   /// nothing, unlike the boolean results of the other two.
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   RT_PCB.IPCB_LayerSet GetForbiddenLayers();
   RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
   void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
   void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
   [return: MarshalAs(UnmanagedType.Interface)]
   PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
   void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsSplitPlaneRegion();
   void SetKeepoutIfPrimOnKeepOutLayer();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String HelpObjectIDStrings();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean IsData3DDefined();
   void NewSharedUnion();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean NeedsToProcessSharedUnion();
   void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
   void HandleBeforeClear();
   void HandleClear();
   /// <summary>
   /// Scope expressions are BSTR strings read and written one scope at a time, while the rule
   /// object itself is exchanged as an IPCBDM_Rule pointer.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetProperty_Scope1Expression();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetProperty_Scope2Expression();
   void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   [return: MarshalAs(UnmanagedType.Interface)]
   PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
   void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
   /// <summary>
   /// TmpPriority and Priority both use UInt16, so priorities range from 0 to 65535, and a negative
   /// int cast unchecked wraps, for example -1 to 65535.
   /// </summary>
   System.UInt16 GetProperty_TmpPriority();
   void SetProperty_TmpPriority([In] System.UInt16 argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_DRCEnabled();
   void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_RestoringPushedState();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetProperty_Comment();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_DefinedByLogicalDocument();
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_IsAdvanced();
   RT_PCB.TRuleLayerKind GetProperty_LayerKind();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetProperty_Name();
   System.Int32 GetProperty_PassedCount();
   void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
   void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   void SetProperty_PassedCount([In] System.Int32 argValue);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_Data();
   void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetProperty_RuleEnabled();
   void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetProperty_CustomRuleSetId();
   void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetProperty_CustomRuleSetName_ImportExport();
   void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
   void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
   RT_PCB.TUnit GetDisplayUnit();
   System.UInt16 Priority();
   /// <summary>
   /// BeginChange takes the TRuleSet by reference in both directions, while EndChange takes it by
   /// reference marked [In]; the same variable can be handed to both. With [In], the marshaler
   /// copies the value only into the call, so any change the callee makes reaches the caller only
   /// when the struct is pinned in place rather than copied.
   /// </summary>
   void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
   void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetWhatsThisHelpString();
   /// <summary>
   /// Scope checks come in unary and binary forms. Scope1Includes, Scope2Includes and
   /// CheckUnaryScope take one primitive, while SubscopeMatches and CheckBinaryScope take two in
   /// argP1, argP2 order, and each answers with a one-byte boolean.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
   System.Int32 GetState_CollisionExpansion();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_DataSummaryString();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_ScopeDescriptorString();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
   /// <summary>
   /// GetGridEntryValue takes its two primitives as RT_PCB.IPCB_Primitive pointers. That is a
   /// different interface from the Datalib0_intf.IPrimitiveImplementation used by the numbered
   /// GetGridEntry methods, so a caller holding one kind must obtain the other interface of the
   /// object to call it.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntryValue(System.Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
   /// <summary>
   /// This rule-level import adds a one-byte argForceDialog flag to the arguments of
   /// Import_FromUser_Execute and lives in its own slot, so calling one never reaches the other.
   /// </summary>
   RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] System.Boolean argForceDialog);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
   /// <summary>
   /// ActualCheck returns its result as a container object rather than as a count or flag, and both
   /// primitives are passed [In].
   /// </summary>
   [return: MarshalAs(UnmanagedType.Interface)]
   AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   void ResetCache();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetSearchKeywords();
   RT_PCB.TNetScope GetProperty_NetScope();
   void SetProperty_NetScope(RT_PCB.TNetScope argValue);
   RT_PCB.TRuleKind GetProperty_RuleKind();
   void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
   /// <summary>
   /// FillHighlightParameters returns nothing, so its output can only arrive through the parameter
   /// list object it is handed.
   /// </summary>
   void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
   void ResetScope1Evaluator();
   void ResetScope2Evaluator();
   void UpdateScope1Evaluator(System.Int32 argPostIndex);
   void UpdateScope2Evaluator(System.Int32 argPostIndex);
   /// <summary>
   /// Of the eight numbered grid entry getters, entries 0, 5, 6 and 7 take no arguments and entries
   /// 1 to 4 take two primitives. All of them return BSTR strings.
   /// </summary>
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry0Value();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry5Value();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry6Value();
   [return: MarshalAs(UnmanagedType.BStr)]
   System.String GetGridEntry7Value();
   /// <summary>
   /// The connect style parameters are kept per TPolygonConnectPrimitiveType.
   /// GetState_PolygonConnectParams returns one whole TPolygonConnectParams for a given type, and
   /// SetState_PolygonConnectParams replaces it, passed by value with [In]. There are no
   /// single-field getters here, so reading one field means fetching the whole value.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean GetState_EditPolygonConnectStyle();
   PolygonConnectStyleParams.TPolygonConnectParams GetState_PolygonConnectParams(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType);
   void SetState_PolygonConnectParams(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, [In] PolygonConnectStyleParams.TPolygonConnectParams argValue);
   void SetState_EditPolygonConnectStyle([In, MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   [return: MarshalAs(UnmanagedType.I1)]
   System.Boolean SamePadAndViaParams();
   /// <summary>
   /// The eight field setters each take the primitive type first and one value second. Connect
   /// style is a TPlaneConnectStyle, relief angle is a TPolygonReliefAngle, conductor width,
   /// entries, air gap and minimum distance are Int32, and the remaining two are one-byte flags.
   /// The four Int32 setters have identical signatures, so mixing them up still compiles.
   /// </summary>
   void SetConnectStyle(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, RT_PCB.TPlaneConnectStyle argValue);
   void SetReliefConductorWidth(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, System.Int32 argValue);
   void SetReliefEntries(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, System.Int32 argValue);
   void SetPolygonReliefAngle(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, RT_PCB.TPolygonReliefAngle argValue);
   void SetAirGapWidth(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, System.Int32 argValue);
   void SetEnableMinDistance(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   void SetMinDistance(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, System.Int32 argValue);
   void SetConductorByPadEdge(RT_PCB.TPolygonConnectPrimitiveType argPrimitiveType, [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
   /// <summary>
   /// GetLargestAirGapWidth takes no primitive type, unlike SetAirGapWidth, and returns a single
   /// Int32.
   /// </summary>
   System.Int32 GetLargestAirGapWidth();
}
