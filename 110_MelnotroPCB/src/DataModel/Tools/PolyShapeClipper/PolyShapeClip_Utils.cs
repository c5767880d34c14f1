/*
 * Adapts other shape sources to IPCB_PolygonalShapesWithHoles and copies shapes. GpcPolygonShapes
 * exposes the contours of a replicated GPC polygon, converting each contour to a PolygonalShape on
 * first request and caching it by index. CombinedShapes copies every contour of two containers
 * into one owned list and disposes those copies along with itself. PolyShapeClip_Utils provides
 * the factory entry points and the segment-by-segment copy that CombinedShapes relies on.
 */
using System;
using System.Collections.Generic;

using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.PolygonClipper;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
  internal sealed class GpcPolygonShapes : RT_PCB.IPCB_PolygonalShapesWithHoles
  {
    private Polygon FPolygon = null;
    /// <summary>
    /// Conversion cache keyed by contour index, filled lazily by GetState_Shape so that repeated
    /// requests reuse the same converted shape.
    /// </summary>
    private Dictionary<Int32, PolygonalShape> FShapes;

    private Int32 GetState_ShapeCount()
    {
      return FPolygon.Count();
    }

    private RT_PCB.IPCB_PolygonalShape GetState_Shape(Int32 i)
    {
      if (!FShapes.TryGetValue(i, out PolygonalShape lShape))
      {
        lShape = PolyTools.CreatePolygonalShapeFromGPCContour(FPolygon.GetContour(i));
        FShapes.Add(i, lShape);
      }

      if (!PCBInterfaceSupport.ObjectSupports<RT_PCB.IPCB_PolygonalShape>(lShape, out RT_PCB.IPCB_PolygonalShape lRTShape))
        lRTShape = null;

      return lRTShape;
    }

    private Boolean GetState_ShapeIsHole(Int32 i)
    {
      // A contour counts as a hole when its GPC hole value is non-zero.
      return FPolygon.GetContour(i).GetHole() != 0;
    }

    public GpcPolygonShapes(Polygon aPolygon)
    {
      // Working on a replica keeps later changes to the caller's polygon from altering the
      // contours seen through this wrapper.
      FPolygon = aPolygon.Replicate();
      FShapes = new Dictionary<Int32, PolygonalShape>();
    }

    public GpcPolygonShapes()
    {
    }

    Int32 RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_ShapeCount()
    {
      return GetState_ShapeCount();
    }

    RT_PCB.IPCB_PolygonalShape RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_Shape(Int32 I)
    {
      return GetState_Shape(I);
    }

    Boolean RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_ShapeIsHole(Int32 I)
    {
      return GetState_ShapeIsHole(I);
    }
  }

  internal sealed class CombinedShapes : Disposable, RT_PCB.IPCB_PolygonalShapesWithHoles
  {
    private struct TShapeInfo
    {
      public PolygonalShape Shape;
      public Boolean IsHole;
    }
    private List<TShapeInfo> FShapes = null;

    private void CombineShapes(RT_PCB.IPCB_PolygonalShapesWithHoles aShape, RT_PCB.IPCB_PolygonalShapesWithHoles aPolygon)
    {
      // lShape is a struct, so each Add stores a copy and reusing this one local for every entry
      // does not alias earlier entries.
      TShapeInfo lShape = new();
      Int32 i;
      // Contours of aPolygon are stored first and those of aShape after them, the reverse of the
      // parameter order. With 3 and 2 contours, indices 0 to 2 come from aPolygon and 3 to 4 from
      // aShape.
      Int32 lC = aPolygon.GetState_ShapeCount();
      for (i = 0; i < lC; i++)
      {
        lShape.Shape = PolyShapeClip_Utils.PolyshapeReplicate(aPolygon.GetState_Shape(i));
        lShape.IsHole = aPolygon.GetState_ShapeIsHole(i);
        FShapes.Add(lShape);
      }

      lC = aShape.GetState_ShapeCount();
      for (i = 0; i < lC; i++)
      {
        lShape.Shape = PolyShapeClip_Utils.PolyshapeReplicate(aShape.GetState_Shape(i));
        lShape.IsHole = aShape.GetState_ShapeIsHole(i);
        FShapes.Add(lShape);
      }
    }

    private Int32 GetState_ShapeCount()
    {
      return FShapes.Count;
    }

    private RT_PCB.IPCB_PolygonalShape GetState_Shape(Int32 i)
    {
      PCBInterfaceSupport.ObjectSupports<RT_PCB.IPCB_PolygonalShape>(FShapes[i].Shape, out RT_PCB.IPCB_PolygonalShape lFinalShape);
      return lFinalShape;
    }

    private Boolean GetState_ShapeIsHole(Int32 i)
    {
      return FShapes[i].IsHole;
    }

    public CombinedShapes(RT_PCB.IPCB_PolygonalShapesWithHoles aShape, RT_PCB.IPCB_PolygonalShapesWithHoles aPolygon)
    {
      FShapes = new List<TShapeInfo>();
      CombineShapes(aShape, aPolygon);
    }

    public CombinedShapes()
    {
    }

    protected override void Dispose(bool disposing)
    {
      // Every entry is a replica made in CombineShapes, so this instance owns all of them and
      // disposes them here.
      for (Int32 i = 0, iC = FShapes.Count; i < iC; i++)
        FShapes[i].Shape?.Dispose();
      base.Dispose(disposing);
    }

    Int32 RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_ShapeCount()
    {
      return GetState_ShapeCount();
    }

    RT_PCB.IPCB_PolygonalShape RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_Shape(Int32 I)
    {
      return GetState_Shape(I);
    }

    Boolean RT_PCB.IPCB_PolygonalShapesWithHoles.GetState_ShapeIsHole(Int32 I)
    {
      return GetState_ShapeIsHole(I);
    }
  }

  public static class PolyShapeClip_Utils
  {
    public static RT_PCB.IPCB_PolygonalShapesWithHoles GPCPolygonShapeWrapper(Polygon aPolygon)
    {
      return new GpcPolygonShapes(aPolygon);
    }

    public static RT_PCB.IPCB_PolygonalShapesWithHoles AddShapeToPolygonShape(RT_PCB.IPCB_PolygonalShapesWithHoles aShape, RT_PCB.IPCB_PolygonalShapesWithHoles aPolygon)
    {
      return new CombinedShapes(aShape, aPolygon);
    }

    public static PolygonalShape PolyshapeReplicate(RT_PCB.IPCB_PolygonalShape aShape)
    {
      // Null in gives null out, so a container that yields a null shape produces a null entry in
      // the copy.
      if (aShape == null)
        return null;

      PolygonalShape lPoly = new PolygonalShape();

      Int32 lC = aShape.GetState_ShapeSegmentCount();
      // Each segment adds one point and is copied into the last slot. For example, 4 segments give
      // PointCount 4 with segments at indices 0 to 3 before CloseLastPoint is applied.
      for (Int32 i = 0; i < lC; i++)
      {
        lPoly.IncrementPointCount();
        lPoly.Segments[lPoly.PointCount - 1] = aShape.GetState_ShapeSegment(i);
      }

      lPoly.CloseLastPoint();

      return lPoly;
    }
  }
}
