using System;
using RT_ParameterList;
using ContainedObject_intf;
using Datalib0_intf;
using PCBDataModel.Interfaces.Primitive;
using BaseImplementation_intf;
using StringListContainer_intf;
using AbstractContainer_intf;
using AbstractContainerEnumerator_intf;
using RT_PCB;
using Coordinates_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Geometry;
using AdditionalPrimitive3DInformation_intf;
using PCBDataModel.Interfaces.DMPolyomino;
using Rulebased_Constraints_intf;
using ConnectivityGraphDefs;
using StringListContainerEnumerator_intf;
using SafeListWrappers_intf;
using PinPairsDefs;
using DynChainLinkArray_intf;
using BaseImplementationEnumerable_intf;
namespace PinPairs_intf
{
///<summary>
/// Interface IPinPairImplementation
///</summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
[System.Runtime.InteropServices.GuidAttribute("27b52eb8-65f2-5095-8b7b-ca03e56d592a")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IPinPairImplementation:IPrimitiveImplementation
{
/* `ROUTINE: get_VTABLE`*/
nint GetOrCreateNativeWrapper();
/* `ROUTINE: set_VTABLE`*/
void SetNativeWrapper(nint argValue);
/* `ROUTINE: get_OTHERADDR`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
object GetOrCreateManagedWrapper();
/* `ROUTINE: set_OTHERADDR`*/
void SetManagedWrapper([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]object argValue);
/* `ROUTINE: DoDispose`*/
void DoDispose(
[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDestroyNativeWrapper);
/* `ROUTINE: get_PROPERTY_LastState`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IContainedObjectImplementation GetProperty_LastState();
/* `ROUTINE: get_PROPERTY_VQUADTREENODE`*/
nint GetProperty_vQuadTreeNode();
/* `ROUTINE: set_PROPERTY_VQUADTREENODE`*/
void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In]nint argValue);
/* `ROUTINE: Replicate`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
/* `ROUTINE: CopyTo`*/
void CopyTo([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainedObjectImplementation argP,TCopyMode argCopyMode);
/* `ROUTINE: PushSelfOnly`*/
void PushSelfOnly();
/* `ROUTINE: PushState`*/
void PushState(TCopyMode argCopyMode);
/* `ROUTINE: PopState`*/
void PopState();
/* `ROUTINE: ClearLastState`*/
void ClearLastState();
/* `ROUTINE: GetState_BoundingRectangle`*/
void GetState_BoundingRectangle(
ref System.Int32 argLowX,
ref System.Int32 argLowY,
ref System.Int32 argHighX,
ref System.Int32 argHighY);
/* `ROUTINE: Get_BoundingRectangle`*/
TCoordRectWrapper Get_BoundingRectangle();
/* `ROUTINE: InitAfterCreation`*/
void InitAfterCreation();
/* `ROUTINE: InitAfterCreation`*/
void InitAfterCreation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);
/* `ROUTINE: GetInstance_OwnerBoard`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetInstance_OwnerBoard();
/* `ROUTINE: SetInstance_OwnerBoard.`*/
void SetInstance_OwnerBoard([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: GetGuid`*/
System.Guid GetGuid();
/* `ROUTINE: SetGuid`*/
void SetGuid([System.Runtime.InteropServices.In]System.Guid argGuid);
/* `ROUTINE: SetBitField1`*/
void SetBitField1(System.UInt16 argMask);
/* `ROUTINE: SetBitField2`*/
void SetBitField2(System.Byte argMask);
/* `ROUTINE: SetBitField3`*/
void SetBitField3(System.UInt16 argMask);
/* `ROUTINE: GetProperty_InSelectionMemory`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
/* `ROUTINE: SetProperty_InSelectionMemory`*/
void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex,
[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetProperty_IsPreRoute`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_IsPreRoute();
/* `ROUTINE: SetProperty_IsPreRoute`*/
void SetProperty_IsPreRoute([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetProperty_DanglingEnd1`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_DanglingEnd1();
/* `ROUTINE: GetProperty_DanglingEnd2`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_DanglingEnd2();
/* `ROUTINE: SetProperty_DanglingEnd1`*/
void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: SetProperty_DanglingEnd2`*/
void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetProperty_ForceHollowDashedDraw`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_ForceHollowDashedDraw();
/* `ROUTINE: SetProperty_ForceHollowDashedDraw`*/
void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetProperty_ForceHollowHatchedDraw`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_ForceHollowHatchedDraw();
/* `ROUTINE: SetProperty_ForceHollowHatchedDraw`*/
void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetProperty_WasInBoard`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_WasInBoard();
/* `ROUTINE: GetProperty_InBackground`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_InBackground();
/* `ROUTINE: SetProperty_InBackground`*/
void SetProperty_InBackground([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_LayerKindMap`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IMechanicalLayerKindMap GetState_LayerKindMap();
/* `ROUTINE: SetState_LayerKindMap`*/
void SetState_LayerKindMap([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IMechanicalLayerKindMap argValue);
/* `ROUTINE: GetBitField1`*/
System.UInt16 GetBitField1();
/* `ROUTINE: GetState_BitField2`*/
System.Byte GetState_BitField2();
/* `ROUTINE: GetState_BitField3`*/
System.UInt16 GetState_BitField3();
/* `ROUTINE: GetState_IndexForSave.`*/
System.Int32 GetState_IndexForSave();
/* `ROUTINE: GetState_InDRCCheck.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_InDRCCheck();
/* `ROUTINE: GetState_LocalUniqueID.`*/
System.UInt32 GetState_LocalUniqueID();
/* `ROUTINE: GetState_vIndex`*/
System.UInt16 GetState_vIndex();
/* `ROUTINE: GetState_vTag`*/
System.UInt16 GetState_vTag();
/* `ROUTINE: SetState_IndexForSave`*/
void SetState_IndexForSave([System.Runtime.InteropServices.In]System.Int32 argValue);
/* `ROUTINE: SetState_vIndex.`*/
void SetState_vIndex([System.Runtime.InteropServices.In]System.UInt16 argValue);
/* `ROUTINE: SetState_vTag.`*/
void SetState_vTag([System.Runtime.InteropServices.In]System.UInt16 argValue);
/* `ROUTINE: SetState_InDRCCheck`*/
void SetState_InDRCCheck([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_PasteMaskExpansionModeDirect`*/
TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
/* `ROUTINE: SetState_PasteMaskExpansionModeDirect`*/
void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In]TMaskExpansionMode argValue);
/* `ROUTINE: GetState_PasteMaskManualExpansionDirect`*/
System.Int32 GetState_PasteMaskManualExpansionDirect();
/* `ROUTINE: SetState_PasteMaskManualExpansionDirect`*/
void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In]System.Int32 argValue);
/* `ROUTINE: GetState_SolderMaskExpansionModeDirect`*/
TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
/* `ROUTINE: SetState_SolderMaskExpansionModeDirect`*/
void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In]TMaskExpansionMode argValue);
/* `ROUTINE: GetState_SolderMaskManualExpansionDirect`*/
System.Int32 GetState_SolderMaskManualExpansionDirect();
/* `ROUTINE: SetState_SolderMaskManualExpansionDirect`*/
void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In]System.Int32 argValue);
/* `ROUTINE: GetProperty_DMPrimitive`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPCBDM_Primitive GetProperty_DMPrimitive();
/* `ROUTINE: GetState_PasteMaskExpansion`*/
System.Int32 GetState_PasteMaskExpansion();
/* `ROUTINE: GetState_PasteMaskManualExpansion`*/
System.Int32 GetState_PasteMaskManualExpansion();
/* `ROUTINE: GetState_PasteMaskExpansionMode`*/
TMaskExpansionMode GetState_PasteMaskExpansionMode();
/* `ROUTINE: GetState_SolderMaskExpansion`*/
System.Int32 GetState_SolderMaskExpansion();
/* `ROUTINE: GetState_SolderMaskManualExpansion`*/
System.Int32 GetState_SolderMaskManualExpansion();
/* `ROUTINE: GetState_SolderMaskExpansionMode`*/
TMaskExpansionMode GetState_SolderMaskExpansionMode();
/* `ROUTINE: SetState_PasteMaskExpansion`*/
void SetState_PasteMaskExpansion(System.Int32 argValue);
/* `ROUTINE: SetState_PasteMaskManualExpansion`*/
void SetState_PasteMaskManualExpansion(System.Int32 argValue);
/* `ROUTINE: SetState_PasteMaskExpansionMode`*/
void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
/* `ROUTINE: SetState_SolderMaskExpansion`*/
void SetState_SolderMaskExpansion(System.Int32 argValue);
/* `ROUTINE: SetState_SolderMaskManualExpansion`*/
void SetState_SolderMaskManualExpansion(System.Int32 argValue);
/* `ROUTINE: SetState_SolderMaskExpansionMode`*/
void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
/* `ROUTINE: GetProperty_Enabled`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Enabled();
/* `ROUTINE: GetProperty_Enabled_Direct`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Enabled_Direct();
/* `ROUTINE: GetProperty_Enabled_vNet`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Enabled_vNet();
/* `ROUTINE: GetProperty_Enabled_vPolygon`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Enabled_vPolygon();
/* `ROUTINE: GetProperty_Enabled_vComponent`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Enabled_vComponent();
/* `ROUTINE: GetProperty_Enabled_vCoordinate`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Enabled_vCoordinate();
/* `ROUTINE: GetProperty_Enabled_vDimension`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Enabled_vDimension();
/* `ROUTINE: SetProperty_Enabled.`*/
void SetProperty_Enabled([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: SetProperty_Enabled_Direct`*/
void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: SetProperty_Enabled_vNet`*/
void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: SetProperty_Enabled_vPolygon`*/
void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: SetProperty_Enabled_vComponent`*/
void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: SetProperty_Enabled_vCoordinate`*/
void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: SetProperty_Enabled_vDimension`*/
void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: Get_DynamicDraw`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool Get_DynamicDraw();
/* `ROUTINE: Set_DynamicDraw`*/
void Set_DynamicDraw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetProperty_UniqueID`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetProperty_UniqueID();
/* `ROUTINE: SetProperty_UniqueID`*/
void SetProperty_UniqueID([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]System.String argValue);
/* `ROUTINE: Get_DrawAsPreview`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool Get_DrawAsPreview();
/* `ROUTINE: Set_DrawAsPreview`*/
void Set_DrawAsPreview([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_PropagationDelay`*/
System.Double GetState_PropagationDelay();
/* `ROUTINE: SetState_PropagationDelay.`*/
void SetState_PropagationDelay([System.Runtime.InteropServices.In]System.Double argValue);
/* `ROUTINE: GetState_IsEmbeddedComponentCavity`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_IsEmbeddedComponentCavity();
/* `ROUTINE: GetState_PadOwner`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetState_PadOwner();
/* `ROUTINE: SetState_PadOwner.`*/
void SetState_PadOwner([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: GetInstance_ObjectID`*/
TObjectId GetInstance_ObjectID();
/* `ROUTINE: GetQueuedForRedraw`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetQueuedForRedraw();
/* `ROUTINE: SetQueuedForRedraw`*/
void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetInstance_Layer`*/
TV7_LayerWrapper GetInstance_Layer();
/* `ROUTINE: SetInstance_Layer.`*/
void SetInstance_Layer(TV7_LayerWrapper argValue);
/* `ROUTINE: GetIsModified.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetIsModified();
/* `ROUTINE: GetDRCErrorColor.`*/
System.UInt32 GetDRCErrorColor();
/* `ROUTINE: GetDRCState.`*/
TDRCState GetDRCState();
/* `ROUTINE: GetState_PasteMaskEnabled`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_PasteMaskEnabled();
/* `ROUTINE: SetState_PasteMaskEnabled`*/
void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_PasteMaskManualEnabled`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_PasteMaskManualEnabled();
/* `ROUTINE: SetState_PasteMaskManualEnabled`*/
void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_PasteMaskUsePercent`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_PasteMaskUsePercent();
/* `ROUTINE: SetState_PasteMaskUsePercent`*/
void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_PasteMaskPercent`*/
System.Double GetState_PasteMaskPercent();
/* `ROUTINE: SetState_PasteMaskPercent`*/
void SetState_PasteMaskPercent([System.Runtime.InteropServices.In]System.Double argValue);
/* `ROUTINE: GetState_PasteMaskManualUsePercent`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_PasteMaskManualUsePercent();
/* `ROUTINE: SetState_PasteMaskManualUsePercent`*/
void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_PasteMaskManualPercent`*/
System.Double GetState_PasteMaskManualPercent();
/* `ROUTINE: SetState_PasteMaskManualPercent.`*/
void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In]System.Double argValue);
/* `ROUTINE: GetOperState_IsModifying.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetOperState_IsModifying();
/* `ROUTINE: SetOperState_IsModifying.`*/
void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetOperState_SelectionMemoryFlags`*/
System.Byte GetOperState_SelectionMemoryFlags();
/* `ROUTINE: SetOperState_SelectionMemoryFlags`*/
void SetOperState_SelectionMemoryFlags(System.Byte argValue);
/* `ROUTINE: GetOperState_BackConnectedPrim.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetOperState_BackConnectedPrim();
/* `ROUTINE: SetOperState_BackConnectedPrim.`*/
void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: GetOperState_ForwardConnectedPrim.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
/* `ROUTINE: SetOperState_ForwardConnectedPrim.`*/
void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: GetOperState_ConnectiveNode.`*/
nint GetOperState_ConnectiveNode();
/* `ROUTINE: SetOperState_ConnectiveNode`*/
void SetOperState_ConnectiveNode(nint argValue);
/* `ROUTINE: GetOperState_PreviewColor`*/
System.UInt32 GetOperState_PreviewColor();
/* `ROUTINE: SetOperState_PreviewColor`*/
void SetOperState_PreviewColor(System.UInt32 argValue);
/* `ROUTINE: GetOperState_PreviewOpacity`*/
System.Single GetOperState_PreviewOpacity();
/* `ROUTINE: SetOperState_PreviewOpacity`*/
void SetOperState_PreviewOpacity(System.Single argValue);
/* `ROUTINE: GetOperState_vPolygon.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetOperState_vPolygon();
/* `ROUTINE: SetOperState_vPolygon.`*/
void SetOperState_vPolygon([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argValue);
/* `ROUTINE: GetOperState_vComponent.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetOperState_vComponent();
/* `ROUTINE: SetOperState_vComponent.`*/
void SetOperState_vComponent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argValue);
/* `ROUTINE: GetOperState_vCoordinate.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetOperState_vCoordinate();
/* `ROUTINE: SetOperState_vCoordinate.`*/
void SetOperState_vCoordinate([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argValue);
/* `ROUTINE: GetOperState_vDimension.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetOperState_vDimension();
/* `ROUTINE: SetOperState_vDimension.`*/
void SetOperState_vDimension([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argValue);
/* `ROUTINE: GetOperState_vLibComponent.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetOperState_vLibComponent();
/* `ROUTINE: SetOperState_vLibComponent.`*/
void SetOperState_vLibComponent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argValue);
/* `ROUTINE: GetOperState_FFPGAPin.`*/
nint GetOperState_FFPGAPin();
/* `ROUTINE: SetOperState_FFPGAPin.`*/
void SetOperState_FFPGAPin(nint argValue);
/* `ROUTINE: GetOperState_SubPolyIndex.`*/
System.Int32 GetOperState_SubPolyIndex();
/* `ROUTINE: SetOperState_SubPolyIndex`*/
void SetOperState_SubPolyIndex(System.Int32 argValue);
/* `ROUTINE: GetOperState_DeletionTimestamp.`*/
System.UInt32 GetOperState_DeletionTimestamp();
/* `ROUTINE: SetOperState_DeletionTimestamp.`*/
void SetOperState_DeletionTimestamp(System.UInt32 argValue);
/* `ROUTINE: GetOperState_TouchTimestamp`*/
System.UInt32 GetOperState_TouchTimestamp();
/* `ROUTINE: SetOperState_TouchTimestamp`*/
void SetOperState_TouchTimestamp(System.UInt32 argValue);
/* `ROUTINE: GetOperState_Violations.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IContainerImplementation GetOperState_Violations();
/* `ROUTINE: SetOperState_Violations.`*/
void SetOperState_Violations([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainerImplementation argValue);
/* `ROUTINE: GetOperState_vSharedUnion.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPCB_SharedUnion GetOperState_vSharedUnion();
/* `ROUTINE: SetOperState_vSharedUnion.`*/
void SetOperState_vSharedUnion([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPCB_SharedUnion argValue);
/* `ROUTINE: GetOperState_SharedUnionOwner.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetOperState_SharedUnionOwner();
/* `ROUTINE: SetOperState_SharedUnionOwner.`*/
void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: get_PROPERTY_VNEXT`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetProperty_VNext();
/* `ROUTINE: get_PROPERTY_VPREV`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetProperty_VPrev();
/* `ROUTINE: get_PROPERTY_VTAIL`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetProperty_VTail();
/* `ROUTINE: get_PROPERTY_3DDATA`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
I3DDataImplementation GetProperty_3DData();
/* `ROUTINE: set_PROPERTY_VNEXT`*/
void SetProperty_VNext([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: set_PROPERTY_VPREV`*/
void SetProperty_VPrev([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: set_PROPERTY_VTAIL`*/
void SetProperty_VTail([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argValue);
/* `ROUTINE: GetOperState_vNet.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetOperState_vNet();
/* `ROUTINE: SetOperState_vNet.`*/
void SetOperState_vNet([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argValue);
/* `ROUTINE: GetOperState_UnionIndex.`*/
System.Int32 GetOperState_UnionIndex();
/* `ROUTINE: SetOperState_UnionIndex`*/
void SetOperState_UnionIndex(System.Int32 argValue);
/* `ROUTINE: GetOperState_CreationTimestamp.`*/
System.UInt32 GetOperState_CreationTimestamp();
/* `ROUTINE: SetOperState_CreationTimestamp.`*/
void SetOperState_CreationTimestamp(System.UInt32 argValue);
/* `ROUTINE: GetProperty_KeepoutRestrictions.`*/
TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
/* `ROUTINE: SetProperty_KeepoutRestrictions.`*/
void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In]TKeepoutRestrictionsSet argValue);
/* `ROUTINE: Get_KeepoutEnabled`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool Get_KeepoutEnabled();
/* `ROUTINE: ExpressionResults_Set`*/
void ExpressionResults_Set(
System.Int32 argExpressionIndex,
[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argExpressionResult);
/* `ROUTINE: ExpressionResults_Get`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool ExpressionResults_Get(System.Int32 argExpressionIndex,
[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]out bool argExpressionResult);
/* `ROUTINE: ExpressionResults_Clear`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool ExpressionResults_Clear();
/* `ROUTINE: SwapLayerPairsForCustomMaskLayers`*/
void SwapLayerPairsForCustomMaskLayers();
/* `ROUTINE: Export_ToParameters_CustomPadShape`*/
void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Import_FromParameters_CustomPadShape`*/
void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Init`*/
void Init([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);
/* `ROUTINE: BeginModify`*/
void BeginModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDoPushState);
/* `ROUTINE: EndModify`*/
void EndModify([System.Runtime.InteropServices.In]nint argEventData);
/* `ROUTINE: CancelModify`*/
void CancelModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDoPopState);
/* `ROUTINE: EndCancelModify`*/
void EndCancelModify(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDoFinishModify,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDoPopState);
/* `ROUTINE: CheckBeginModify`*/
void CheckBeginModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDoPushState);
/* `ROUTINE: CheckCancelModify`*/
void CheckCancelModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDoPopState);
/* `ROUTINE: CheckEndOrCancelModify`*/
void CheckEndOrCancelModify(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argIsFinishModify,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDoPopState);
/* `ROUTINE: CheckEndModify`*/
void CheckEndModify([System.Runtime.InteropServices.In]nint argEventData);
/* `ROUTINE: Replicate`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
/* `ROUTINE: GetState_ViewableObjectID.`*/
TViewableObjectID GetState_ViewableObjectID();
/* `ROUTINE: SetState_Default`*/
void SetState_Default();
/* `ROUTINE: GetState_Location`*/
TCoordPointWrapper GetState_Location();
/* `ROUTINE: Getstate_x`*/
System.Int32 Getstate_x();
/* `ROUTINE: Getstate_y`*/
System.Int32 Getstate_y();
/* `ROUTINE: SetState_Location.`*/
void SetState_Location([System.Runtime.InteropServices.In]TCoordPointWrapper argLocation);
/* `ROUTINE: Setstate_x`*/
void Setstate_x(System.Int32 argx);
/* `ROUTINE: Setstate_y`*/
void Setstate_y(System.Int32 argy);
/* `ROUTINE: GetState_StrictHitTest`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_StrictHitTest(System.Int32 argHitX,System.Int32 argHitY);
/* `ROUTINE: ViolationCount`*/
System.Int32 ViolationCount();
/* `ROUTINE: GetState_BoundingRectangle_ForJumping`*/
void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX,ref System.Int32 argLowY,ref System.Int32 argHighX,ref System.Int32 argHighY);
/* `ROUTINE: GetState_BoundingRectangleForSelection`*/
void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX,ref System.Int32 argLowY,ref System.Int32 argHighX,ref System.Int32 argHighY);
/* `ROUTINE: GetState_BoundingRectangleChildren`*/
void GetState_BoundingRectangleChildren(ref System.Int32 argLowX,ref System.Int32 argLowY,ref System.Int32 argHighX,ref System.Int32 argHighY);
/* `ROUTINE: GetState_BoundingRectangleForPainting`*/
void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX,ref System.Int32 argLowY,ref System.Int32 argHighX,ref System.Int32 argHighY);
/* `ROUTINE: GetState_BoundingRectangleWithSolderMask`*/
void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX,ref System.Int32 argLowY,ref System.Int32 argHighX,ref System.Int32 argHighY);
/* `ROUTINE: GetState_BoundingRectangle_OnLayer`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL,ref System.Int32 argLowX,ref System.Int32 argLowY,ref System.Int32 argHighX,ref System.Int32 argHighY);
/* `ROUTINE: GetState_ObjectIDString.`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_ObjectIDString();
/* `ROUTINE: Import_FromUser`*/
TChangeScope Import_FromUser([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]object argGraphicalInterface);
/* `ROUTINE: Import_FromUser_PreProcess`*/
void Import_FromUser_PreProcess();
/* `ROUTINE: Import_FromUser_Execute`*/
TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]object argGraphicalInterface);
/* `ROUTINE: Import_FromUser_PostProcess`*/
void Import_FromUser_PostProcess();
/* `ROUTINE: IsHidden`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsHidden();
/* `ROUTINE: IsFreePrimitive`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsFreePrimitive();
/* `ROUTINE: RepositionInSpatialTree`*/
void RepositionInSpatialTree();
/* `ROUTINE: SetState_XSizeYSize`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool SetState_XSizeYSize();
/* `ROUTINE: SetState_LayersUsed`*/
void SetState_LayersUsed();
/* `ROUTINE: IsRedundent`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsRedundent();
/* `ROUTINE: On_RegisterWithPrimaryWarehouse`*/
void On_RegisterWithPrimaryWarehouse();
/* `ROUTINE: On_CancelPrimaryWarehouseRegistration`*/
void On_CancelPrimaryWarehouseRegistration();
/* `ROUTINE: On_RegisterWithSpatialWarehouse`*/
void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
/* `ROUTINE: On_CancelSpatialWarehouseRegistration`*/
void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
/* `ROUTINE: FillCoordinateCollection`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
/* `ROUTINE: FillCoordinateCollectionInRect`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates,[System.Runtime.InteropServices.In]TCoordRectWrapper argRect);
/* `ROUTINE: FillAnchorCoordinateCollection`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
/* `ROUTINE: FillAnchorCoordinateCollectionInRect`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates,[System.Runtime.InteropServices.In]TCoordRectWrapper argRect);
/* `ROUTINE: FillCoordinateCollectionForHotspot`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
/* `ROUTINE: ClosestHotSpot`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool ClosestHotSpot(System.Int32 argLocX,System.Int32 argLocY,ref System.Int32 argHotSpotX,ref System.Int32 argHotSpotY);
/* `ROUTINE: ClosestAnchor_Coord`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool ClosestAnchor_Coord(System.Int32 argLocX,System.Int32 argLocY,ref System.Int32 argAnchorX,ref System.Int32 argAnchorY);
/* `ROUTINE: ClosestAnchor_Index`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool ClosestAnchor_Index(System.Int32 argLocX,System.Int32 argLocY,ref System.Int32 argAnchorIndex);
/* `ROUTINE: AnchorIndexToCoord`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool AnchorIndexToCoord(System.Int32 argAnchorIndex,ref System.Int32 argAnchorX,ref System.Int32 argAnchorY);
/* `ROUTINE: HighLight`*/
void HighLight();
/* `ROUTINE: ConnectivelyInValidate`*/
void ConnectivelyInValidate();
/* `ROUTINE: HideNetConnects`*/
void HideNetConnects();
/* `ROUTINE: ShowNetConnects`*/
void ShowNetConnects();
/* `ROUTINE: HideNetJumpers`*/
void HideNetJumpers();
/* `ROUTINE: ShowNetJumpers`*/
void ShowNetJumpers();
/* `ROUTINE: SetState_FromParameters`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool SetState_FromParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: PrepareForParametricPlacement`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool PrepareForParametricPlacement([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: FreeRotate`*/
void FreeRotate(System.Int32 argx,System.Int32 argy);
/* `ROUTINE: MoveByXY`*/
void MoveByXY(System.Int32 argx,System.Int32 argy);
/* `ROUTINE: FastMoveByXY`*/
void FastMoveByXY(System.Int32 argx,System.Int32 argy);
/* `ROUTINE: MoveToXY`*/
void MoveToXY(System.Int32 argx,System.Int32 argy);
/* `ROUTINE: SetState_RotateBy`*/
void SetState_RotateBy(System.Double argRotationAngle);
/* `ROUTINE: SetState_SwapToOtherSide`*/
void SetState_SwapToOtherSide(System.Int32 argAxis,TMirrorOperation argMirrorOperation);
/* `ROUTINE: SetState_Mirror`*/
void SetState_Mirror(System.Int32 argAxis,TMirrorOperation argMirrorOperation);
/* `ROUTINE: SetState_SwapLayerPairs`*/
void SetState_SwapLayerPairs();
/* `ROUTINE: SetState_RotateAroundXY`*/
void SetState_RotateAroundXY(System.Int32 argx,System.Int32 argy,System.Double argRotationAngle);
/* `ROUTINE: GetState_DragTest`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_DragTest(System.Int32 argPntX,System.Int32 argPntY);
/* `ROUTINE: GetState_Identifier`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_Identifier();
/* `ROUTINE: GetState_DescriptorString`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_DescriptorString();
/* `ROUTINE: GetState_DetailString`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_DetailString();
/* `ROUTINE: GetState_Handle`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_Handle();
/* `ROUTINE: MaskIsDefinedOnLayer`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In]TV7_LayerWrapper argLayer);
/* `ROUTINE: ResetIndex`*/
void ResetIndex();
/* `ROUTINE: GetState_ShortDescriptorString`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_ShortDescriptorString();
/* `ROUTINE: Import_FromParameters`*/
void Import_FromParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Export_ToParameters`*/
void Export_ToParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Import_FromParameters_Version4`*/
void Import_FromParameters_Version4([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Export_ToParameters_Version4`*/
void Export_ToParameters_Version4([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Import_FromParameters_Version6`*/
void Import_FromParameters_Version6([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Export_ToParameters_Version6`*/
void Export_ToParameters_Version6([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Import_FromParameters_Version7`*/
void Import_FromParameters_Version7([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Export_ToParameters_Version7`*/
void Export_ToParameters_Version7([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: RequiredParamterSpace`*/
System.Int32 RequiredParamterSpace();
/* `ROUTINE: Import_FromParameters_Version3`*/
void Import_FromParameters_Version3([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: Export_ToParameters_Version3`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool Export_ToParameters_Version3([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IParameterList argParameters);
/* `ROUTINE: ApplyPadTransformation`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argAplyExtendData);
/* `ROUTINE: RevertPadTransformation`*/
void RevertPadTransformation();
/* `ROUTINE: IsRoom`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsRoom();
/* `ROUTINE: GetState_ObjectIdUseOwner`*/
TObjectId GetState_ObjectIdUseOwner();
/* `ROUTINE: GetState_LockedUseOwner`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_LockedUseOwner();
/* `ROUTINE: MaskExpansion`*/
System.Int32 MaskExpansion(TV7_LayerWrapper argMaskLayer);
/* `ROUTINE: HasMaskExpansion`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
/* `ROUTINE: NormalizeComponentRotation`*/
void NormalizeComponentRotation();
/* `ROUTINE: RemoveFromGraphicalView`*/
void RemoveFromGraphicalView();
/* `ROUTINE: HasPasteMaskExpansion`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool HasPasteMaskExpansion();
/* `ROUTINE: HasSolderMaskExpansion`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool HasSolderMaskExpansion();
/* `ROUTINE: GetTouchingTracksArcs`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetTouchingTracksArcs([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainerImplementation argTouchingPrims,[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argIsLastState,[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argTreatViasAsTracks);
/* `ROUTINE: GetTouchedPadVia`*/
void GetTouchedPadVia([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainerImplementation argNonNetPrimsToCheck,TV7_LayerWrapper argLayer);
/* `ROUTINE: SetState_Board`*/
void SetState_Board([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
/* `ROUTINE: GetState_Calculated_RoutingMinWidth`*/
System.Int32 GetState_Calculated_RoutingMinWidth();
/* `ROUTINE: GetState_Calculated_Topology`*/
TNetTopology GetState_Calculated_Topology();
/* `ROUTINE: GetState_Calculated_RoutingViaWidth`*/
System.Int32 GetState_Calculated_RoutingViaWidth();
/* `ROUTINE: GetState_Calculated_ReliefConductorWidth`*/
System.Int32 GetState_Calculated_ReliefConductorWidth();
/* `ROUTINE: GetState_Calculated_ReliefEntries`*/
System.Int32 GetState_Calculated_ReliefEntries();
/* `ROUTINE: GetState_Calculated_ReliefAirGap`*/
System.Int32 GetState_Calculated_ReliefAirGap();
/* `ROUTINE: GetState_Calculated_PasteMaskExpansion`*/
System.Int32 GetState_Calculated_PasteMaskExpansion();
/* `ROUTINE: GetState_Calculated_PasteMaskEnabled`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_Calculated_PasteMaskEnabled();
/* `ROUTINE: GetState_Calculated_SolderMaskExpansion`*/
System.Int32 GetState_Calculated_SolderMaskExpansion();
/* `ROUTINE: GetState_Calculated_PowerPlaneClearance`*/
System.Int32 GetState_Calculated_PowerPlaneClearance();
/* `ROUTINE: GetState_Calculated_PowerPlaneReliefExpansion`*/
System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
/* `ROUTINE: GetState_Calculated_PowerPlaneConnectStyle`*/
TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
/* `ROUTINE: GetState_MaskExpansionFromPercentageOnLayer`*/
System.Int32 GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer,System.Double argMaskPercentage);
/* `ROUTINE: GetState_MaskPercentageFromExpansionOnLayer`*/
System.Double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer,System.Int32 argMaskExpansion);
/* `ROUTINE: GetProperty_Selected`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetProperty_Selected();
/* `ROUTINE: SetProperty_Selected`*/
void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: SetSelectedBitField`*/
void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: DisplayOnHiddenLayers`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool DisplayOnHiddenLayers();
/* `ROUTINE: PrimUsed`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool PrimUsed();
/* `ROUTINE: SetPrimUsed`*/
void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: DRCError`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool DRCError();
/* `ROUTINE: SetRealTimeDRCError`*/
void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: MiscFlag1`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool MiscFlag1();
/* `ROUTINE: SetMiscFlag1`*/
void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: MiscFlag2`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool MiscFlag2();
/* `ROUTINE: SetMiscFlag2`*/
void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: MiscFlag3`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool MiscFlag3();
/* `ROUTINE: SetMiscFlag3`*/
void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: EnableDraw`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool EnableDraw();
/* `ROUTINE: SetEnableDraw`*/
void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: Moveable`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool Moveable();
/* `ROUTINE: SetMoveable`*/
void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: GetUserRouted`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetUserRouted();
/* `ROUTINE: SetUserRouted`*/
void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: TearDrop`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool TearDrop();
/* `ROUTINE: SetTearDrop`*/
void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsTenting`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsTenting();
/* `ROUTINE: SetIsTenting`*/
void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsTenting_Top`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsTenting_Top();
/* `ROUTINE: SetIsTenting_Top`*/
void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsTenting_Bottom`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsTenting_Bottom();
/* `ROUTINE: SetIsTenting_Bottom`*/
void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsPasteEnabled_Top`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsPasteEnabled_Top();
/* `ROUTINE: SetIsPasteEnabled_Top`*/
void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsPasteEnabled_Bottom`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsPasteEnabled_Bottom();
/* `ROUTINE: SetIsPasteEnabled_Bottom`*/
void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsTestPoint_Top`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsTestPoint_Top();
/* `ROUTINE: SetIsTestPoint_Top`*/
void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsTestPoint_Bottom`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsTestPoint_Bottom();
/* `ROUTINE: SetIsTestPoint_Bottom`*/
void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsAssyTestPoint_Top`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsAssyTestPoint_Top();
/* `ROUTINE: SetIsAssyTestPoint_Top`*/
void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsAssyTestPoint_Bottom`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsAssyTestPoint_Bottom();
/* `ROUTINE: SetIsAssyTestPoint_Bottom`*/
void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsGroup`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsGroup();
/* `ROUTINE: IsKeepout`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsKeepout();
/* `ROUTINE: SetIsKeepout`*/
void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsSmartUnion`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsSmartUnion();
/* `ROUTINE: AllowGlobalEdit`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool AllowGlobalEdit();
/* `ROUTINE: SetAllowGlobalEdit`*/
void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: PolygonOutline`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool PolygonOutline();
/* `ROUTINE: SetPolygonOutline`*/
void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: TempLocked`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool TempLocked();
/* `ROUTINE: SetTempLocked`*/
void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: InBoard`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InBoard();
/* `ROUTINE: SetInBoard`*/
void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: InPolygon`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InPolygon();
/* `ROUTINE: SetInPolygon`*/
void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: InComponent`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InComponent();
/* `ROUTINE: SetInComponent`*/
void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: InNet`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InNet();
/* `ROUTINE: SetInNet`*/
void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: InCoordinate`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InCoordinate();
/* `ROUTINE: SetInCoordinate`*/
void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: InDimension`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InDimension();
/* `ROUTINE: SetInDimension`*/
void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: InPolygonUnshelving`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InPolygonUnshelving();
/* `ROUTINE: SetInPolygonUnshelving`*/
void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
/* `ROUTINE: IsElectricalPrim`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsElectricalPrim();
/* `ROUTINE: IsSaveable`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
/* `ROUTINE: GetHighLightColor`*/
System.UInt32 GetHighLightColor();
/* `ROUTINE: GetLogicalNet`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetLogicalNet();
/* `ROUTINE: GetLogicalComponent`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetLogicalComponent();
/* `ROUTINE: GetLogicalPolygon`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IGroupImplementation GetLogicalPolygon();
/* `ROUTINE: GetLogicalDifferentialPair`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetLogicalDifferentialPair();
/* `ROUTINE: GetBoardOriginX`*/
System.Int32 GetBoardOriginX();
/* `ROUTINE: GetBoardOriginY`*/
System.Int32 GetBoardOriginY();
/* `ROUTINE: DrawUsingViolationColor`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool DrawUsingViolationColor();
/* `ROUTINE: HandleNeeded`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool HandleNeeded();
/* `ROUTINE: CreateHandle`*/
void CreateHandle();
/* `ROUTINE: DestroyHandle`*/
void DestroyHandle();
/* `ROUTINE: ResetUniqueIds`*/
void ResetUniqueIds();
/* `ROUTINE: ResetGuids`*/
void ResetGuids();
/* `ROUTINE: SetState_Preview`*/
void SetState_Preview(
[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argEnable,
System.UInt32 argColor,
System.Single argOpacity,
System.Int32 argZ,
System.Int32 argHeight, 
System.Single argSX,
System.Single argSY,
System.Single argSZ);
/* `ROUTINE: GatherConnectedNets`*/
void GatherConnectedNets([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainerImplementation argNetList);
/* `ROUTINE: SwapAssemblyTestPoint`*/
void SwapAssemblyTestPoint();
/* `ROUTINE: SwapFabricationTestPoint`*/
void SwapFabricationTestPoint();
/* `ROUTINE: SwapTenting`*/
void SwapTenting();
/* `ROUTINE: IsEqualTo`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsEqualTo([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
/* `ROUTINE: HasOwnPropertiesDialog`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool HasOwnPropertiesDialog();
/* `ROUTINE: GetForbiddenLayers`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPCB_LayerSet GetForbiddenLayers();
/* `ROUTINE: DefaultLayerForPlacement`*/
TV7_LayerWrapper DefaultLayerForPlacement();
/* `ROUTINE: TryReplaceLayerByKind`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool TryReplaceLayerByKind(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap,
TMechanicalLayerKind argKind,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
/* `ROUTINE: TryReplaceLayerByKindMap`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool TryReplaceLayerByKindMap(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
/* `ROUTINE: TryReplaceLayerByLayer`*/
void TryReplaceLayerByLayer(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argBoard,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ILayersMap argLayerMap);
/* `ROUTINE: SwitchOnManualExpansionMode`*/
void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
/* `ROUTINE: DMGeometricPrimitive`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPCBDM_GeometricPrimitive DMGeometricPrimitive();
/* `ROUTINE: InKeepoutRestriction`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
/* `ROUTINE: ApplyPadSpecificProperties`*/
void ApplyPadSpecificProperties(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argPad);
/* `ROUTINE: IsSplitPlaneRegion`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsSplitPlaneRegion();
/* `ROUTINE: SetKeepoutIfPrimOnKeepOutLayer`*/
void SetKeepoutIfPrimOnKeepOutLayer();
/* `ROUTINE: HelpObjectIDStrings`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String HelpObjectIDStrings();
/* `ROUTINE: IsData3DDefined`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool IsData3DDefined();
/* `ROUTINE: NewSharedUnion`*/
void NewSharedUnion();
/* `ROUTINE: NeedsToProcessSharedUnion`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool NeedsToProcessSharedUnion();
/* `ROUTINE: ExpandPrimitive`*/
void ExpandPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IProcPrimitive argProc);
/* `ROUTINE: HandleBeforeClear`*/
void HandleBeforeClear();
/* `ROUTINE: HandleClear`*/
void HandleClear();
/* `ROUTINE: InitAfterCreation_IPinPairImplementation`*/
void InitAfterCreation_IPinPairImplementation();
/* `ROUTINE: InitAfterCreation_IPinPairImplementation`*/
void InitAfterCreation_IPinPairImplementation(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IBaseImplementation argOwner);
/* `ROUTINE: InitAfterCreation_IPinPairImplementation`*/
void InitAfterCreation_IPinPairImplementation(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IBaseImplementation argOwner,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IStringListContainerImplementation argPins,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IStringListContainerImplementation argIDs,
[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argPinsIsUniqueIDs);
/* `ROUTINE: InitAfterCreation_IPinPairImplementation`*/
void InitAfterCreation_IPinPairImplementation(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IBaseImplementation argOwner,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainerImplementation argPins);
/* `ROUTINE: GetState_IsObsolete`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_IsObsolete();
/* `ROUTINE: GetState_IsBroken`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_IsBroken();
/* `ROUTINE: GetState_Owner`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IBaseImplementation GetState_Owner();
/* `ROUTINE: GetState_Pins`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
ISafeListWrapperPairedPinData GetState_Pins();
/* `ROUTINE: GetState_Path`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IDynChainLinkArray GetState_Path();
/* `ROUTINE: GetState_Dependency`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IBaseImplementationEnumerable GetState_Dependency();
/* `ROUTINE: GetState_Delay`*/
System.Double GetState_Delay();
/* `ROUTINE: GetState_Primitives`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IContainerImplementation GetState_Primitives();
/* `ROUTINE: SetState_Owner`*/
void SetState_Owner([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IBaseImplementation argOwner);
/* `ROUTINE: SetState_Length`*/
void SetState_Length(System.Int64 argValue);
/* `ROUTINE: SetState_UnroutedLength`*/
void SetState_UnroutedLength(System.Int64 argValue);
/* `ROUTINE: SetState_Delay`*/
void SetState_Delay(System.Double argValue);
/* `ROUTINE: SetState_UnroutedDelay`*/
void SetState_UnroutedDelay(System.Double argValue);
/* `ROUTINE: SetState_PinPackageLength`*/
void SetState_PinPackageLength(System.Int64 argValue);
/* `ROUTINE: SetState_IsObsolete`*/
void SetState_IsObsolete([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: OnGraphChange`*/
void OnGraphChange(
[System.Runtime.InteropServices.In]TEvent argEvent,
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IBaseImplementation argEdge,
[System.Runtime.InteropServices.In]TNode argNode);
/* `ROUTINE: SwapPins`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool SwapPins([System.Runtime.InteropServices.In]TPairedPinData argPinA,[System.Runtime.InteropServices.In]TPairedPinData argPinB);
/* `ROUTINE: Disable`*/
void Disable();
/* `ROUTINE: Rebuild`*/
void Rebuild();
/* `ROUTINE: RebuildIfNeed`*/
void RebuildIfNeed();
/* `ROUTINE: MakeObsolete`*/
void MakeObsolete();
/* `ROUTINE: Clear`*/
void Clear();
/* `ROUTINE: RemovePin`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool RemovePin([System.Runtime.InteropServices.In]TPairedPinData argPinData);
/* `ROUTINE: GetState_Length`*/
System.Int64 GetState_Length();
/* `ROUTINE: GetState_RoutedLength`*/
System.Int64 GetState_RoutedLength();
/* `ROUTINE: GetState_UnroutedLength`*/
System.Int64 GetState_UnroutedLength();
/* `ROUTINE: GetState_PinPackageLength`*/
System.Int64 GetState_PinPackageLength();
/* `ROUTINE: GetState_Length`*/
System.Int64 GetState_Length([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argNet);
/* `ROUTINE: GetState_RoutedLength`*/
System.Int64 GetState_RoutedLength([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argNet);
/* `ROUTINE: GetState_UnroutedLength`*/
System.Int64 GetState_UnroutedLength([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argNet);
/* `ROUTINE: GetState_PinPackageLength`*/
System.Int64 GetState_PinPackageLength([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argNet);
/* `ROUTINE: SetState_Name`*/
void SetState_Name(
[System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]System.String argNewName);
/* `ROUTINE: GetState_Name`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_Name();
/* `ROUTINE: GetState_PrimitivesCount`*/
System.Int32 GetState_PrimitivesCount();
/* `ROUTINE: GetPrimitives`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPCB_Primitive GetPrimitives(System.Int32 argIndex);
/* `ROUTINE: GetState_NodeCount`*/
System.Int32 GetState_NodeCount();
/* `ROUTINE: GetPinPairItemDisplayName`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetPinPairItemDisplayName([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPCB_Primitive argPrim);
/* `ROUTINE: GetFirstPrimitive`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetFirstPrimitive();
/* `ROUTINE: GetLastPrimitive`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
IPrimitiveImplementation GetLastPrimitive();
/* `ROUTINE: Add`*/
void Add([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainedObjectImplementation argEdge);
/* `ROUTINE: Remove`*/
void Remove([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IContainedObjectImplementation argEdge);
/* `ROUTINE: Contains`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool Contains([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argPrim);
/* `ROUTINE: ContainsNet`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool ContainsNet([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argNet);
/* `ROUTINE: SetState_Color`*/
void SetState_Color(System.UInt32 argValue);
/* `ROUTINE: GetState_Color`*/
System.UInt32 GetState_Color();
/* `ROUTINE: GetState_OverrideColorForDraw`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool GetState_OverrideColorForDraw();
/* `ROUTINE: SetState_OverrideColorForDraw`*/
void SetState_OverrideColorForDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
/* `ROUTINE: GetState_DelayTotal`*/
System.Double GetState_DelayTotal();
/* `ROUTINE: GetState_RoutedDelay`*/
System.Double GetState_RoutedDelay();
/* `ROUTINE: GetState_UnroutedDelay`*/
System.Double GetState_UnroutedDelay();
/* `ROUTINE: GetState_DelayTotal`*/
System.Double GetState_DelayTotal([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IPrimitiveImplementation argNet);
/* `ROUTINE: PinsToString`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String PinsToString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argUseUniqueIDinsteadOfDescriptor);
/* `ROUTINE: PlaceInSelection`*/
void PlaceInSelection([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argSelectionGroup);
/* `ROUTINE: RemoveFromSelection`*/
void RemoveFromSelection([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IGroupImplementation argSelectionGroup);
/* `ROUTINE: UpdatePinDataPointers`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool UpdatePinDataPointers(System.Int32 argI);
/* `ROUTINE: UpdatePinDataDescriptorAndUniqueIDs`*/
void UpdatePinDataDescriptorAndUniqueIDs(System.Int32 argI);
/* `ROUTINE: UpdatePinPairsDescriptorAndUniqueIDs`*/
void UpdatePinPairsDescriptorAndUniqueIDs();
/* `ROUTINE: ClearUniqueIDAndPointers`*/
void ClearUniqueIDAndPointers();
/* `ROUTINE: ClearUniqueIDForMissingPrimitives`*/
void ClearUniqueIDForMissingPrimitives();
/* `ROUTINE: UniqueIDsExist`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
bool UniqueIDsExist();
/* `ROUTINE: RemoveInvalidPins`*/
void RemoveInvalidPins();
/* `ROUTINE: GetState_PinDescriptorString`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_PinDescriptorString(System.Int32 argIndex);
/* `ROUTINE: GetState_PinUniqueId`*/
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
System.String GetState_PinUniqueId(System.Int32 argIndex);
}
}
