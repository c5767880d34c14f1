/*
 * Declares a COM interface over an object that holds an owner primitive and a list of linked
 * primitives, with state kept per TV7_Layer. Callers link and unlink primitives, move or rotate
 * all of them or only those on one layer, and read or change per-layer visibility and lock state.
 * Edits are bracketed by BeginModify with EndModify or CancelModify, each taking the primitive
 * concerned. Replicate returns another instance of the same interface.
 */
using System;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
[ComVisible(true)]
[Guid("DA01661B-0487-4010-B54F-135BBDCC76FD")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_SharedUnion
{
   /// <summary>
   /// Returns the object's address as a raw IntPtr, which the runtime does not wrap or
   /// reference-count.
   /// </summary>
   IntPtr I_ObjectAddress();
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_Primitive GetState_OwnerPrimitive();
   void SetState_OwnerPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argValue);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_PrimitiveList GetState_Primitives();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_PrimitiveLockOnLayer(TV7_Layer argLayer);
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_LayerIsVisible(TV7_Layer argLayer);
   void SetState_LayerIsVisible(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] Boolean argValue);
   Int32 GetState_ID();
   TV7_Layer GetState_ActiveLayer();
   /// <summary>
   /// The push flag here and the pop flag on CancelModify are each sent as a one-byte Boolean.
   /// </summary>
   void BeginModify([In][MarshalAs(UnmanagedType.I1)] Boolean argDoPushState, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
   void EndModify([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
   void CancelModify([In][MarshalAs(UnmanagedType.I1)] Boolean argDoPopState, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
   [return: MarshalAs(UnmanagedType.Interface)]
   IPCB_SharedUnion Replicate();
   void MoveByXY(Int32 argX, Int32 argY);
   /// <summary>
   /// Coordinates are Int32 and the angle is a Double; the variants below that take a layer apply
   /// the same kind of arguments to that layer only.
   /// </summary>
   void SetState_RotateAroundXY(Int32 argX, Int32 argY, Double argRotationAngle);
   void LinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argValue);
   void UnLinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argValue);
   void UnLinkAllPrimitives();
   void HidePrimitivesOnLayer(TV7_Layer argLayer);
   void ShowPrimitivesOnLayer(TV7_Layer argLayer);
   void ClearLayersLock();
   void RegisterOnBoard();
   void CancelRegistrationOnBoard();
   void EditPrimitiveOnLayer(TV7_Layer argLayer);
   void CancelEditing();
   void UpdateLayerVisibility();
   void SwapLayersIfNeeded();
   void ClearPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
   void ResetTransormToLastStateOnLayer(TV7_Layer argLayer);
   void MoveByXYPrimitivesOnLayer(TV7_Layer argLayer, Int32 argX, Int32 argY);
   void RotateAroundXYPrimitivesOnLayer(TV7_Layer argLayer, Int32 argX, Int32 argY, Double argRotation);
}
}
