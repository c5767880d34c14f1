/*
 * Declares a COM contract that an implementing object exposes to native and managed callers. Calls
 * are bound by vtable slot rather than by name. The members cover several areas: wrapper pointers
 * linking the native and managed sides, saved-state and modify bracketing calls, geometry and
 * bounding boxes, many flag getter and setter pairs, mask-expansion values, parameter-list import
 * and export, rule scope and reporting calls, and a closing pair of test-point settings. Each
 * parameter and return has fixed marshaling, so the native side sees one-byte booleans, BSTR
 * strings, interface pointers and untouched IntPtr values, and the declaration order below is
 * itself part of the contract.
 */
namespace Rule_TestPointUsage_intf;

using System;
using System.Runtime.InteropServices;
using ContainedObject_intf;
using Datalib0_intf;
using Rule_Abstract_intf;

/// <summary>
/// InterfaceIsIUnknown makes this a vtable-only interface. After the three IUnknown slots, each
/// member below takes the next slot in declaration order, and there is no IDispatch late binding or
/// lookup by name. The Guid is the identity a native caller requests through QueryInterface.
/// Reordering, inserting or removing members while keeping this Guid makes existing native callers
/// land on the wrong slots. In COM interop, listing base interfaces does not place their members in
/// this vtable, so only the members declared in this body are reachable through this interface
/// identifier.
/// </summary>
[ComVisible(true),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
 Guid("25bae851-8797-5bc1-88ac-7df34e66b4dc")]
public interface IAssyTestPointUsageImplementation : global::Rule_TestPointUsage_intf.ITestPointUsageBaseImplementation, global::Rule_Abstract_intf.IRuleImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
{
 /// <summary>
 /// The native wrapper comes back as a bare IntPtr with no marshaling, so the runtime neither
 /// reference-counts nor frees what it points to. The pointer stays meaningful only while the
 /// native side keeps that object alive.
 /// </summary>
 IntPtr GetOrCreateNativeWrapper();
 /// <summary>
 /// The pointer is passed through unchanged; IntPtr.Zero simply arrives as a null pointer, with no
 /// conversion or check by the marshaler.
 /// </summary>
 void SetNativeWrapper([In] IntPtr argValue);
 /// <summary>
 /// UnmanagedType.Interface sends the managed wrapper as a COM interface pointer instead of the
 /// VARIANT that an object return would otherwise use, so a managed caller receives an object
 /// reference it must cast to the interface it needs.
 /// </summary>
 [return: MarshalAs(UnmanagedType.Interface)]
 object GetOrCreateManagedWrapper();
 /// <summary>
 /// The incoming object crosses as an interface pointer, matching the getter above; a null
 /// reference arrives as a null pointer.
 /// </summary>
 void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
 /// <summary>
 /// The flag crosses as a single byte because of UnmanagedType.I1. Without it, a bool on a COM
 /// interface marshals as a two-byte VARIANT_BOOL in which true is -1, so native code reading one
 /// byte would see a different width and value. The same I1 annotation appears on every boolean in
 /// this interface.
 /// </summary>
 void DoDispose([In, MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
 /// <summary>
 /// The quadtree node is a raw IntPtr, like the wrapper pointers above, and the runtime does
 /// nothing to track or release it.
 /// </summary>
 IntPtr GetProperty_vQuadTreeNode();
 void SetProperty_vQuadTreeNode([In] IntPtr argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::ContainedObject_intf.IContainedObjectImplementation Replicate([In] global::RT_PCB.TCopyMode argCopyMode);
 /// <summary>
 /// CopyTo writes into an object the caller already holds, whereas Replicate hands an object back;
 /// the copy mode argument has the same type in both.
 /// </summary>
 void CopyTo([In, MarshalAs(UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, [In] global::RT_PCB.TCopyMode argCopyMode);
 void PushSelfOnly();
 void PushState([In] global::RT_PCB.TCopyMode argCopyMode);
 void PopState();
 void ClearLastState();
 /// <summary>
 /// Each corner is a ref int marked In and Out, so the caller's four integers are copied to the
 /// native side and the callee's values are copied back. Initialise them before the call, because
 /// their incoming values are visible to the implementation.
 /// </summary>
 void GetState_BoundingRectangle([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
 /// <summary>
 /// This returns the rectangle as one wrapper struct by value instead of through four reference
 /// integers, so the result has no copy-back step and no caller variables are touched.
 /// </summary>
 global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
 /// <summary>
 /// The two InitAfterCreation methods are distinct slots, with the parameterless one first.
 /// Swapping their order would send native calls that carry a primitive argument to the slot that
 /// expects none, and calls without one to the slot that reads a primitive.
 /// </summary>
 void InitAfterCreation();
 void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
 void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 /// <summary>
 /// A Guid is a 16-byte value type and crosses by value in both directions, so the getter returns a
 /// copy and the setter's argument is not written back.
 /// </summary>
 Guid GetGuid();
 void SetGuid([In] Guid argGuid);
 /// <summary>
 /// The three mask setters use ushort, byte and ushort. These widths match GetBitField1,
 /// GetState_BitField2 and GetState_BitField3 further down, and the native side must use the same
 /// sizes. Passing a wider value requires an explicit narrowing cast.
 /// </summary>
 void SetBitField1([In] ushort argMask);
 void SetBitField2([In] byte argMask);
 void SetBitField3([In] ushort argMask);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetProperty_InSelectionMemory([In] int argMemoryIndex);
 void SetProperty_InSelectionMemory([In] int argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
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
 global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
 void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
 ushort GetBitField1();
 byte GetState_BitField2();
 ushort GetState_BitField3();
 int GetState_IndexForSave();
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_InDRCCheck();
 /// <summary>
 /// The local unique ID is an unsigned 32-bit value, so it spans 0 to 4294967295 with no negative
 /// values, unlike the signed IndexForSave beside it.
 /// </summary>
 uint GetState_LocalUniqueID();
 ushort GetState_vIndex();
 ushort GetState_vTag();
 void SetState_IndexForSave([In] int argValue);
 /// <summary>
 /// vIndex and vTag are ushort, so only 0 to 65535 can be set here. For example, a caller casting
 /// 70000 unchecked would pass 70000 minus 65536, which is 4464.
 /// </summary>
 void SetState_vIndex([In] ushort argValue);
 void SetState_vTag([In] ushort argValue);
 void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
 /// <summary>
 /// The Direct mask getters and setters below take [In] explicitly, while the six non-Direct
 /// setters further down do not. Because by-value arguments are In by default, both groups marshal
 /// the same way.
 /// </summary>
 global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
 void SetState_PasteMaskExpansionModeDirect([In] global::RT_PCB.TMaskExpansionMode argValue);
 int GetState_PasteMaskManualExpansionDirect();
 void SetState_PasteMaskManualExpansionDirect([In] int argValue);
 global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
 void SetState_SolderMaskExpansionModeDirect([In] global::RT_PCB.TMaskExpansionMode argValue);
 int GetState_SolderMaskManualExpansionDirect();
 void SetState_SolderMaskManualExpansionDirect([In] int argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
 int GetState_PasteMaskExpansion();
 int GetState_PasteMaskManualExpansion();
 global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
 int GetState_SolderMaskExpansion();
 int GetState_SolderMaskManualExpansion();
 global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
 /// <summary>
 /// These six setters omit [In]; for by-value int and enum arguments that is already the default
 /// direction, so nothing is copied back to the caller.
 /// </summary>
 void SetState_PasteMaskExpansion(int argValue);
 void SetState_PasteMaskManualExpansion(int argValue);
 void SetState_PasteMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
 void SetState_SolderMaskExpansion(int argValue);
 void SetState_SolderMaskManualExpansion(int argValue);
 void SetState_SolderMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
 /// <summary>
 /// Enabled comes as a plain getter, a Direct getter and five v-suffixed getters, each with its own
 /// setter below. Each is a separate slot returning its own one-byte result, and callers must pick
 /// the exact variant they mean.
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
 /// The unique ID comes back as a BSTR. The marshaler copies it into a managed string and frees the
 /// native BSTR after the call, so the caller owns only the managed copy. A null BSTR arrives as
 /// null.
 /// </summary>
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetProperty_UniqueID();
 /// <summary>
 /// The string is marshaled into a temporary BSTR for the call and released afterwards, so the
 /// callee must copy the text if it keeps it beyond the call.
 /// </summary>
 void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 [return: MarshalAs(UnmanagedType.I1)]
 bool Get_DrawAsPreview();
 void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
 /// <summary>
 /// Propagation delay is an 8-byte double passed by value in both directions.
 /// </summary>
 double GetState_PropagationDelay();
 void SetState_PropagationDelay([In] double argValue);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_IsEmbeddedComponentCavity();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
 void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 global::RT_PCB.TObjectId GetInstance_ObjectID();
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetQueuedForRedraw();
 /// <summary>
 /// Several setters from here on omit [In] on their boolean. For by-value arguments this is the
 /// default, so marshaling is the same one-byte form used by the setters that do carry [In].
 /// </summary>
 void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
 global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
 /// <summary>
 /// The layer wrapper crosses by value without [In], which is already the default for a by-value
 /// struct, so changes made by the callee never reach the caller.
 /// </summary>
 void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetIsModified();
 /// <summary>
 /// The DRC error colour is an unsigned 32-bit value, the same width as the preview colour and
 /// highlight colour elsewhere in this interface.
 /// </summary>
 uint GetDRCErrorColor();
 global::RT_PCB.TDRCState GetDRCState();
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
 void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
 byte GetOperState_SelectionMemoryFlags();
 void SetOperState_SelectionMemoryFlags(byte argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
 void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
 void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 /// <summary>
 /// The connective node is a raw IntPtr, as is FFPGAPin below; neither is marshaled or
 /// reference-counted by the runtime.
 /// </summary>
 IntPtr GetOperState_ConnectiveNode();
 void SetOperState_ConnectiveNode(IntPtr argValue);
 uint GetOperState_PreviewColor();
 void SetOperState_PreviewColor(uint argValue);
 /// <summary>
 /// Preview opacity is a 4-byte float, not a double, so callers holding a double must narrow it
 /// first, which can lose precision.
 /// </summary>
 float GetOperState_PreviewOpacity();
 void SetOperState_PreviewOpacity(float argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
 void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
 void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
 void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
 void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
 void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
 IntPtr GetOperState_FFPGAPin();
 void SetOperState_FFPGAPin(IntPtr argValue);
 int GetOperState_SubPolyIndex();
 void SetOperState_SubPolyIndex(int argValue);
 /// <summary>
 /// The deletion, touch and creation timestamps are all unsigned 32-bit values passed by value.
 /// </summary>
 uint GetOperState_DeletionTimestamp();
 void SetOperState_DeletionTimestamp(uint argValue);
 uint GetOperState_TouchTimestamp();
 void SetOperState_TouchTimestamp(uint argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
 void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
 void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
 void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
 void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
 void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
 int GetOperState_UnionIndex();
 void SetOperState_UnionIndex(int argValue);
 uint GetOperState_CreationTimestamp();
 void SetOperState_CreationTimestamp(uint argValue);
 global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
 void SetProperty_KeepoutRestrictions([In] global::RT_PCB.TKeepoutRestrictionsSet argValue);
 [return: MarshalAs(UnmanagedType.I1)]
 bool Get_KeepoutEnabled();
 /// <summary>
 /// The expression index is an int and the result a one-byte boolean. ExpressionResults_Get and
 /// ExpressionResults_Clear both return their own boolean as well.
 /// </summary>
 void ExpressionResults_Set([In] int argExpressionIndex, [In, MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
 [return: MarshalAs(UnmanagedType.I1)]
 bool ExpressionResults_Get([In] int argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
 [return: MarshalAs(UnmanagedType.I1)]
 bool ExpressionResults_Clear();
 void SwapLayerPairsForCustomMaskLayers();
 void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
 /// <summary>
 /// The modify calls come in groups. BeginModify and CheckBeginModify take a push-state flag,
 /// CancelModify and CheckCancelModify take a pop-state flag, and EndModify and CheckEndModify take
 /// an event-data pointer. EndCancelModify and CheckEndOrCancelModify take both a finish flag and a
 /// pop-state flag.
 /// </summary>
 void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
 /// <summary>
 /// Event data is a raw IntPtr that the runtime neither copies nor interprets; IntPtr.Zero is
 /// delivered as a null pointer.
 /// </summary>
 void EndModify([In] IntPtr argEventData);
 void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
 void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
 void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
 void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
 void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
 void CheckEndModify([In] IntPtr argEventData);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation([In] global::RT_PCB.TCopyMode argCopyMode);
 global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
 void SetState_Default();
 global::RT_PCB.TCoordPointWrapper GetState_Location();
 /// <summary>
 /// The coordinate accessors use lowercase "state" in Getstate_x, Getstate_y, Setstate_x and
 /// Setstate_y. Native callers bind by slot and are unaffected, but managed callers must spell the
 /// names exactly as declared.
 /// </summary>
 int Getstate_x();
 int Getstate_y();
 void SetState_Location([In] global::RT_PCB.TCoordPointWrapper argLocation);
 void Setstate_x([In] int argx);
 void Setstate_y([In] int argy);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_StrictHitTest([In] int argHitX, [In] int argHitY);
 int ViolationCount();
 /// <summary>
 /// These five bounding-box variants share the four ref-int layout of GetState_BoundingRectangle,
 /// with In and Out copying on each corner, so the same initialise-before-call rule applies.
 /// </summary>
 void GetState_BoundingRectangle_ForJumping([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
 void GetState_BoundingRectangleForSelection([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
 void GetState_BoundingRectangleChildren([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
 void GetState_BoundingRectangleForPainting([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
 void GetState_BoundingRectangleWithSolderMask([In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_BoundingRectangle_OnLayer([In] global::RT_PCB.TV7_LayerWrapper argL, [In, Out] ref int argLowX, [In, Out] ref int argLowY, [In, Out] ref int argHighX, [In, Out] ref int argHighY);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_ObjectIDString();
 /// <summary>
 /// Import_FromUser returns a change scope. Import_FromUser_PreProcess, Import_FromUser_Execute and
 /// Import_FromUser_PostProcess are separate slots, with only the Execute step taking the graphical
 /// interface and returning a scope.
 /// </summary>
 global::RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
 void Import_FromUser_PreProcess();
 /// <summary>
 /// The graphical interface is an object sent as an interface pointer rather than a VARIANT, as in
 /// Import_FromUser above.
 /// </summary>
 global::RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
 void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
 void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
 [return: MarshalAs(UnmanagedType.I1)]
 bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
 [return: MarshalAs(UnmanagedType.I1)]
 bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] global::RT_PCB.TCoordRectWrapper argRect);
 [return: MarshalAs(UnmanagedType.I1)]
 bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
 [return: MarshalAs(UnmanagedType.I1)]
 bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] global::RT_PCB.TCoordRectWrapper argRect);
 [return: MarshalAs(UnmanagedType.I1)]
 bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
 [return: MarshalAs(UnmanagedType.I1)]
 bool ClosestHotSpot([In] int argLocX, [In] int argLocY, [In, Out] ref int argHotSpotX, [In, Out] ref int argHotSpotY);
 [return: MarshalAs(UnmanagedType.I1)]
 bool ClosestAnchor_Coord([In] int argLocX, [In] int argLocY, [In, Out] ref int argAnchorX, [In, Out] ref int argAnchorY);
 [return: MarshalAs(UnmanagedType.I1)]
 bool ClosestAnchor_Index([In] int argLocX, [In] int argLocY, [In, Out] ref int argAnchorIndex);
 [return: MarshalAs(UnmanagedType.I1)]
 bool AnchorIndexToCoord([In] int argAnchorIndex, [In, Out] ref int argAnchorX, [In, Out] ref int argAnchorY);
 void HighLight();
 void ConnectivelyInValidate();
 void HideNetConnects();
 void ShowNetConnects();
 void HideNetJumpers();
 void ShowNetJumpers();
 [return: MarshalAs(UnmanagedType.I1)]
 bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 [return: MarshalAs(UnmanagedType.I1)]
 bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 /// <summary>
 /// Movement and rotation calls take integer coordinates and, where an angle appears, a double.
 /// Only SetState_RotateAroundXY combines a point and an angle.
 /// </summary>
 void FreeRotate([In] int argx, [In] int argy);
 void MoveByXY([In] int argx, [In] int argy);
 void FastMoveByXY([In] int argx, [In] int argy);
 void MoveToXY([In] int argx, [In] int argy);
 void SetState_RotateBy([In] double argRotationAngle);
 /// <summary>
 /// SwapToOtherSide and Mirror share the same pair of arguments, an int axis and a mirror
 /// operation, both by value.
 /// </summary>
 void SetState_SwapToOtherSide([In] int argAxis, [In] global::RT_PCB.TMirrorOperation argMirrorOperation);
 void SetState_Mirror([In] int argAxis, [In] global::RT_PCB.TMirrorOperation argMirrorOperation);
 void SetState_SwapLayerPairs();
 void SetState_RotateAroundXY([In] int argx, [In] int argy, [In] double argRotationAngle);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_DragTest([In] int argPntX, [In] int argPntY);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_Identifier();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_DescriptorString();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_DetailString();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_Handle();
 [return: MarshalAs(UnmanagedType.I1)]
 bool MaskIsDefinedOnLayer([In] global::RT_PCB.TV7_LayerWrapper argLayer);
 void ResetIndex();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_ShortDescriptorString();
 /// <summary>
 /// Parameter import and export come as an unversioned pair plus pairs suffixed Version4, Version6
 /// and Version7. Version3 follows separately after RequiredParamterSpace, and only its export
 /// returns a boolean while the other exports return nothing.
 /// </summary>
 void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 /// <summary>
 /// The name is spelled RequiredParamterSpace and must be used that way by managed callers; the
 /// result is an int.
 /// </summary>
 int RequiredParamterSpace();
 void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 [return: MarshalAs(UnmanagedType.I1)]
 bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
 void RevertPadTransformation();
 [return: MarshalAs(UnmanagedType.I1)]
 bool IsRoom();
 global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_LockedUseOwner();
 /// <summary>
 /// The mask layer is passed by value without [In], the default for by-value arguments; the
 /// expansion comes back as an int.
 /// </summary>
 int MaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
 [return: MarshalAs(UnmanagedType.I1)]
 bool HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
 void NormalizeComponentRotation();
 void RemoveFromGraphicalView();
 [return: MarshalAs(UnmanagedType.I1)]
 bool HasPasteMaskExpansion();
 [return: MarshalAs(UnmanagedType.I1)]
 bool HasSolderMaskExpansion();
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
 /// <summary>
 /// The layer argument has no [In] or MarshalAs, which is the by-value default; the container is
 /// passed by reference to the caller's object.
 /// </summary>
 void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);
 void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
 int GetState_Calculated_RoutingMinWidth();
 global::RT_PCB.TNetTopology GetState_Calculated_Topology();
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
 global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
 /// <summary>
 /// These two convert between a double percentage and an int expansion for a given layer. They are
 /// separate slots with argument orders that mirror each other: layer then percentage, and layer
 /// then expansion.
 /// </summary>
 int GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
 double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetProperty_Selected();
 /// <summary>
 /// Setter arguments from here through SetInDimension are named argB and carry I1 marshaling
 /// without [In], which is the by-value default.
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
 bool IsSaveable([In] global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
 uint GetHighLightColor();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetLogicalNet();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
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
 /// Eight arguments cross by value in this exact order: a one-byte flag, an unsigned colour, a
 /// float opacity, two ints and three floats. The native implementation must declare the same
 /// widths and order, or every later argument is read from the wrong place.
 /// </summary>
 void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
 void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
 void SwapAssemblyTestPoint();
 void SwapFabricationTestPoint();
 void SwapTenting();
 [return: MarshalAs(UnmanagedType.I1)]
 bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
 [return: MarshalAs(UnmanagedType.I1)]
 bool HasOwnPropertiesDialog();
 [return: MarshalAs(UnmanagedType.Interface)]
 global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
 global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
 [return: MarshalAs(UnmanagedType.I1)]
 bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
 [return: MarshalAs(UnmanagedType.I1)]
 bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
 /// <summary>
 /// Unlike the two Try methods above, this one returns nothing and takes the board first and the
 /// map second. This reverses the map-then-board order used above, so arguments must not be passed
 /// positionally by analogy.
 /// </summary>
 void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
 void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);
 [return: MarshalAs(UnmanagedType.Interface)]
 PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
 [return: MarshalAs(UnmanagedType.I1)]
 bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
 void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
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
 /// The procedure argument is an interface pointer the callee may call back through during the
 /// call.
 /// </summary>
 void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
 void HandleBeforeClear();
 void HandleClear();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetProperty_Scope1Expression();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetProperty_Scope2Expression();
 void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 [return: MarshalAs(UnmanagedType.Interface)]
 PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
 void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
 ushort GetProperty_TmpPriority();
 void SetProperty_TmpPriority([In] ushort argValue);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetProperty_DRCEnabled();
 void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_RestoringPushedState();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetProperty_Comment();
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetProperty_DefinedByLogicalDocument();
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetProperty_IsAdvanced();
 global::RT_PCB.TRuleLayerKind GetProperty_LayerKind();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetProperty_Name();
 int GetProperty_PassedCount();
 void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);
 void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
 void SetProperty_LayerKind([In] global::RT_PCB.TRuleLayerKind argValue);
 void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 void SetProperty_PassedCount([In] int argValue);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_Data();
 void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetProperty_RuleEnabled();
 void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetProperty_CustomRuleSetId();
 void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetProperty_CustomRuleSetName_ImportExport();
 void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);
 /// <summary>
 /// Initialize takes another rule implementation as an interface pointer; a null reference arrives
 /// as a null pointer.
 /// </summary>
 void Initialize([In, MarshalAs(UnmanagedType.Interface)] global::Rule_Abstract_intf.IRuleImplementation argSourceRule);
 [return: MarshalAs(UnmanagedType.I1)]
 bool ScopeKindIsValid(global::RT_PCB.TScopeKind argScopeKind);
 [return: MarshalAs(UnmanagedType.I1)]
 bool ScopeKindFrameIsValid(global::RT_PCB.TScopeKind argScopeKind);
 global::RT_PCB.TUnit GetDisplayUnit();
 /// <summary>
 /// Priority is returned as a ushort, the same width as GetProperty_TmpPriority and
 /// SetProperty_TmpPriority above.
 /// </summary>
 ushort Priority();
 /// <summary>
 /// BeginChange takes the rule set by plain ref, so it is copied in and back out. EndChange marks
 /// it [In] ref, which tells the marshaler not to copy changes back, so a caller passing the same
 /// variable to both sees only BeginChange's writes reflected.
 /// </summary>
 void BeginChange(ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
 void EndChange([In] ref global::RT_PCB.TRuleSet argSavedOnlineDRCSet);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetWhatsThisHelpString();
 [return: MarshalAs(UnmanagedType.I1)]
 bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
 [return: MarshalAs(UnmanagedType.I1)]
 bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
 [return: MarshalAs(UnmanagedType.I1)]
 bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.I1)]
 bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.I1)]
 bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
 int GetState_CollisionExpansion();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_DataSummaryString();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_ScopeDescriptorString();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argV);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntryValue([In] int argi, [In, MarshalAs(UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] global::RT_PCB.IPCB_Primitive argP2);
 global::RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
 [return: MarshalAs(UnmanagedType.I1)]
 bool SameAs([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP);
 [return: MarshalAs(UnmanagedType.Interface)]
 global::AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 void ResetCache();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetSearchKeywords();
 global::RT_PCB.TNetScope GetProperty_NetScope();
 void SetProperty_NetScope(global::RT_PCB.TNetScope argValue);
 global::RT_PCB.TRuleKind GetProperty_RuleKind();
 void SetProperty_RuleKind(global::RT_PCB.TRuleKind argValue);
 void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.I1)]
 bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
 void ResetScope1Evaluator();
 void ResetScope2Evaluator();
 /// <summary>
 /// Each scope evaluator has a reset call and an update call, and the update takes an int post
 /// index by value.
 /// </summary>
 void UpdateScope1Evaluator(int argPostIndex);
 void UpdateScope2Evaluator(int argPostIndex);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry0Value();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry5Value();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry6Value();
 [return: MarshalAs(UnmanagedType.BStr)]
 string GetGridEntry7Value();
 /// <summary>
 /// The test-point pair at the end is a one-byte AllowMultipleOnNet flag and a TTestpointValid
 /// enum, each with a getter and setter; as the last declarations they occupy the final vtable
 /// slots.
 /// </summary>
 [return: MarshalAs(UnmanagedType.I1)]
 bool GetState_AllowMultipleOnNet();
 /// <summary>
 /// The enum crosses by value as its underlying integer, so native and managed definitions must
 /// agree on that width and on the numeric values.
 /// </summary>
 global::RT_PCB.TTestpointValid GetState_Valid();
 void SetState_AllowMultipleOnNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
 void SetState_Valid([In] global::RT_PCB.TTestpointValid argValue);
}
