/*
 * Declares seven COM interfaces for the edges of a PCB shape: a base edge, five derived edge kinds
 * (B-spline, circle, ellipse, line and parabola) and a circle helper that stands alone. The base
 * holds start and end points, indexed sub-points, the edge type and a user-data string. Each
 * derived interface repeats all ten base members with new, in the same order, before adding its
 * own. The runtime does not place inherited members in the vtable of a derived IUnknown interface,
 * so the derived slots only line up with the native object because of these repeats.
 */
namespace RT_PCB
{
using System;
using System.Runtime.InteropServices;
using Basic;

[ComVisible(true)]
[Guid("CB16E631-5E26-47D2-8C81-B4CC05EAB211")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ShapeEdge
{
   TCoordPoint GetState_StartPt();
   TCoordPoint GetState_EndPt();
   /// <summary>
   /// GetState_SubPt takes an index read against the count from GetState_SubPtCount.
   /// </summary>
   Int32 GetState_SubPtCount();
   TCoordPoint GetState_SubPt(Int32 argIndex);
   TPCB_ShapeEdgeType GetState_EdgeType();
   String GetState_UserData();

   void SetState_StartPt([In] TCoordPoint argValue);
   void SetState_EndPt([In] TCoordPoint argValue);
   void SetState_UserData([In] String argValue);
   void ClearShape();
}

[ComVisible(true)]
[Guid("FB53B62F-D750-44D9-8B8B-31376743BB99")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ShapeEdge_BSpline : IPCB_ShapeEdge
{
   /// <summary>
   /// These ten members repeat the base interface in its order; leaving any out, or reordering
   /// them, would shift every B-spline slot onto a base method's position.
   /// </summary>
   new TCoordPoint GetState_StartPt();
   new TCoordPoint GetState_EndPt();
   new Int32 GetState_SubPtCount();
   new TCoordPoint GetState_SubPt(Int32 argIndex);
   new TPCB_ShapeEdgeType GetState_EdgeType();
   new String GetState_UserData();

   new void SetState_StartPt([In] TCoordPoint argValue);
   new void SetState_EndPt([In] TCoordPoint argValue);
   new void SetState_UserData([In] String argValue);
   new void ClearShape();

   /// <summary>
   /// Control points and knots are both read by index, with counts from GetState_CPointsCount and
   /// GetState_KnotCount; knots are Double, while control points are TCoordPoint.
   /// </summary>
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_IsClosed();
   TCoordPoint GetState_CPoint(Int32 argI);
   Int32 GetState_CPointsCount();
   Int32 GetState_Degree();
   Double GetState_Knot(Int32 argI);
   Int32 GetState_KnotCount();

   void SetState_IsClosed([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
   void SetState_CPoint(Int32 argI, [In] TCoordPoint argValue);
   /// <summary>
   /// The control point count has a setter, but the knot count has none here.
   /// </summary>
   void SetState_CPointsCount([In] Int32 argValue);
   void SetState_Degree([In] Int32 argValue);
   void SetState_Knot(Int32 argI, [In] Double argValue);
   void SetDefaultKnots();
}

[ComVisible(true)]
[Guid("8FEFE551-262B-44D3-BE4E-30B671F70BC6")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ShapeEdge_Circle : IPCB_ShapeEdge
{
   /// <summary>
   /// Same base repeat as in IPCB_ShapeEdge_BSpline, needed for the same vtable reason.
   /// </summary>
   new TCoordPoint GetState_StartPt();
   new TCoordPoint GetState_EndPt();
   new Int32 GetState_SubPtCount();
   new TCoordPoint GetState_SubPt(Int32 argIndex);
   new TPCB_ShapeEdgeType GetState_EdgeType();
   new String GetState_UserData();

   new void SetState_StartPt([In] TCoordPoint argValue);
   new void SetState_EndPt([In] TCoordPoint argValue);
   new void SetState_UserData([In] String argValue);
   new void ClearShape();

   TCoordPoint GetState_Center();
   Int32 GetState_Radius();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_ClockWise();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_IsClosed();

   void SetState_Center([In] TCoordPoint argValue);
   void SetState_Radius([In] Int32 argValue);
   void SetState_ClockWise([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
   void SetState_IsClosed([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
   /// <summary>
   /// FillClosed takes only a center and a radius; Fill also takes start and end points, the
   /// direction and two Double angles.
   /// </summary>
   void FillClosed([In] TCoordPoint argCenter, Int32 argRadius);
   void Fill([In] TCoordPoint argCenter, [In] TCoordPoint argStartPt, [In] TCoordPoint argEndPt, Int32 argRadius, [MarshalAs(UnmanagedType.I1)] Boolean argClockWise, Double argngleStart, Double argngleEnd);
   /// <summary>
   /// These two getters are declared after Fill, so their slots come after it rather than with the
   /// other getters above.
   /// </summary>
   Double GetState_AngleStart();
   Double GetState_AngleEnd();
}

/// <summary>
/// Does not derive from IPCB_ShapeEdge, so it has no base members to repeat and its two methods
/// come right after IUnknown.
/// </summary>
[ComVisible(true)]
[Guid("6D619279-6C54-446A-9951-091C50694A30")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ShapeEdge_CircleUtils
{
   Double Get_CentralAngle();
   void Set_CentralAngle([In] Double argValue);
}

[ComVisible(true)]
[Guid("5878F3B2-9C5A-4DBC-9C77-140587BB5D13")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ShapeEdge_Ellipse : IPCB_ShapeEdge
{
   new TCoordPoint GetState_StartPt();
   new TCoordPoint GetState_EndPt();
   new Int32 GetState_SubPtCount();
   new TCoordPoint GetState_SubPt(Int32 argIndex);
   new TPCB_ShapeEdgeType GetState_EdgeType();
   new String GetState_UserData();

   new void SetState_StartPt([In] TCoordPoint argValue);
   new void SetState_EndPt([In] TCoordPoint argValue);
   new void SetState_UserData([In] String argValue);
   new void ClearShape();

   TCoordPoint GetState_MinorPt();
   TCoordPoint GetState_MajorPt();
   TCoordPoint GetState_Center();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_ClockWise();
   [return: MarshalAs(UnmanagedType.I1)]
   Boolean GetState_IsClosed();

   void SetState_MinorPt([In] TCoordPoint argValue);
   void SetState_MajorPt([In] TCoordPoint argValue);
   void SetState_Center([In] TCoordPoint argValue);
   void SetState_ClockWise([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
   void SetState_IsClosed([In][MarshalAs(UnmanagedType.I1)] Boolean argValue);
   /// <summary>
   /// The ellipse is given by a center, a minor point and a major point rather than by radii; Fill
   /// adds start, end and direction to the arguments of FillClosed.
   /// </summary>
   void FillClosed([In] TCoordPoint argCenter, [In] TCoordPoint argMinorPt, [In] TCoordPoint argMajorPt);
   void Fill([In] TCoordPoint argCenter, [In] TCoordPoint argMinorPt, [In] TCoordPoint argMajorPt, [In] TCoordPoint argStartPt, [In] TCoordPoint argEndPt, [MarshalAs(UnmanagedType.I1)] Boolean argClockWise);
}

[ComVisible(true)]
[Guid("D300247D-A67A-4908-8909-F27AC40287C6")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ShapeEdge_Line : IPCB_ShapeEdge
{
   /// <summary>
   /// Adds no members of its own, so its vtable matches IPCB_ShapeEdge slot for slot.
   /// </summary>
   new TCoordPoint GetState_StartPt();
   new TCoordPoint GetState_EndPt();
   new Int32 GetState_SubPtCount();
   new TCoordPoint GetState_SubPt(Int32 argIndex);
   new TPCB_ShapeEdgeType GetState_EdgeType();
   new String GetState_UserData();

   new void SetState_StartPt([In] TCoordPoint argValue);
   new void SetState_EndPt([In] TCoordPoint argValue);
   new void SetState_UserData([In] String argValue);
   new void ClearShape();
}

[ComVisible(true)]
[Guid("044DAC63-91D9-487B-9428-100C7E9ADC65")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_ShapeEdge_Parabola : IPCB_ShapeEdge
{
   new TCoordPoint GetState_StartPt();
   new TCoordPoint GetState_EndPt();
   new Int32 GetState_SubPtCount();
   new TCoordPoint GetState_SubPt(Int32 argIndex);
   new TPCB_ShapeEdgeType GetState_EdgeType();
   new String GetState_UserData();

   new void SetState_StartPt([In] TCoordPoint argValue);
   new void SetState_EndPt([In] TCoordPoint argValue);
   new void SetState_UserData([In] String argValue);
   new void ClearShape();

   TCoordPoint GetState_Vertex();
   TCoordPoint GetState_Focus();

   void SetState_Vertex([In] TCoordPoint argValue);
   void SetState_Focus([In] TCoordPoint argValue);
   /// <summary>
   /// Takes the vertex and focus together with the start and end points in a single call.
   /// </summary>
   void Fill([In] TCoordPoint argVertex, [In] TCoordPoint argFocus, [In] TCoordPoint argStartPt, [In] TCoordPoint argEndPt);
}
}
