/*
 * Front end for polygon clipping. Each overload turns its inputs into lists of shape-and-hole
 * entries, hands them to a PolyShapeClipJob as a first and a second operand, runs Execute and
 * passes back the job's result. In the single-list overloads, the first shape becomes the first
 * operand and all later shapes the second; expand and rebuild pass only a first operand. Overloads
 * returning IPCB_PolygonalShapesWithHoles wrap the result item list through
 * PolyShapeClip_ClipResult.CreateClipResult, while ShapeInfoFactory flattens containers into
 * individual contours carrying their hole flag.
 */
using System;
using System.Collections.Generic;

using Melnotro.Dxp.Interfaces;

using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.PolygonClipper;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
  public static class PolyShapeClip
  {
    /// <summary>
    /// Pairs the two shapes into a list and defers to the list overload, which makes aShape1 the
    /// first operand.
    /// </summary>
    public static Boolean Clip(TClipOperation aClipOperation, PolygonalShape aShape1, PolygonalShape aShape2, out List<IPolyShapeClipResultItem> aClipResult, out List<PolygonalShape> aUnusedShapes, Int32 aExpandSourceShapes = 0)
    {
      return Clip(aClipOperation, new List<PolygonalShape>(new PolygonalShape[] { aShape1, aShape2 }), out aClipResult, out aUnusedShapes, aExpandSourceShapes);
    }

    public static Boolean Clip(TClipOperation aClipOperation, List<PolygonalShape> aShapeList, out List<IPolyShapeClipResultItem> aClipResult, out List<PolygonalShape> aUnusedShapes, Int32 aExpandSourceShapes = 0)
    {
      aClipResult = null;
      aUnusedShapes = null;
      // With fewer than two shapes there is nothing to clip against, so both outputs stay null and
      // the call reports failure.
      if ((aShapeList == null) || (aShapeList.Count < 2))
        return false;

      IPCB_PolygonalShape lShape;
      List<PolyShapeClipJob.TShapeInfo> lShapes1 = new List<PolyShapeClipJob.TShapeInfo>();
      {
        // A shape that does not expose IPCB_PolygonalShape is skipped, which can leave the first
        // operand empty while the job still runs.
        if (PCBInterfaceSupport.ObjectSupports<IPCB_PolygonalShape>(aShapeList[0], out lShape))
          lShapes1.Add(new PolyShapeClipJob.TShapeInfo(lShape, false));
      }

      List<PolyShapeClipJob.TShapeInfo> lShapes2 = new List<PolyShapeClipJob.TShapeInfo>();
      for (Int32 i = 1, iC = aShapeList.Count; i < iC; i++)
        if (PCBInterfaceSupport.ObjectSupports<IPCB_PolygonalShape>(aShapeList[i], out lShape))
          lShapes2.Add(new PolyShapeClipJob.TShapeInfo(lShape, false));

      {
        PolyShapeClipJob lExecutive = new PolyShapeClipJob(aClipOperation, lShapes1, lShapes2, aExpandSourceShapes);
        Boolean lResult = lExecutive.Execute();
        aClipResult = lExecutive.ClipResult;
        // The second output is set to null on every path, whatever the job produced.
        aUnusedShapes = null;
        return lResult;
      }
    }

    public static Boolean Clip(TClipOperation aClipOperation, IPCB_PolygonalShape aShape1,
      IPCB_PolygonalShape aShape2, out List<IPolyShapeClipResultItem> aClipResult, Int32 aExpandSourceShapes = 0)
    {
      List<IPCB_PolygonalShape> lSourceShapeList = new List<IPCB_PolygonalShape>(new IPCB_PolygonalShape[] { aShape1, aShape2 });
      return Clip(aClipOperation, lSourceShapeList, out aClipResult, aExpandSourceShapes);
    }

    public static Boolean Clip(TClipOperation aClipOperation, List<IPCB_PolygonalShape> aShapeList, out List<IPolyShapeClipResultItem> aClipResult, Int32 aExpandSourceShapes = 0)
    {
      aClipResult = null;
      if ((aShapeList == null) || (aShapeList.Count < 2))
        return false;

      // Entries are created directly from the interfaces with the hole flag false, so every source
      // shape is treated as an outline.
      List<PolyShapeClipJob.TShapeInfo> lShapes1 = new()
      {
        new PolyShapeClipJob.TShapeInfo(aShapeList[0], false)
      };

      List<PolyShapeClipJob.TShapeInfo> lShapes2 = new();
      for (Int32 i = 1, iC = aShapeList.Count; i < iC; i++)
      {
        lShapes2.Add(new PolyShapeClipJob.TShapeInfo(aShapeList[i], false));
      }

      PolyShapeClipJob lExecutive = new PolyShapeClipJob(aClipOperation, lShapes1, lShapes2, aExpandSourceShapes);
      Boolean lResult = lExecutive.Execute();
      aClipResult = lExecutive.ClipResult;
      return lResult;
    }

    public static Boolean Clip(TClipOperation aClipOperation, List<IPCB_PolygonalShapesWithHoles> aShapes, out List<IPolyShapeClipResultItem> aClipResult, Int32 aExpandSourceShapes = 0)
    {
      aClipResult = null;
      // Unlike the shape overloads, a single container is accepted here; it then forms the first
      // operand alone and the second operand list stays empty.
      if ((aShapes == null) || (aShapes.Count == 0))
        return false;

      // Only the first container's contours, holes included, make up the first operand; every
      // other container's contours are appended to the second.
      List<PolyShapeClipJob.TShapeInfo> lShapes1 = ShapeInfoFactory.CreateShapeInfoList(new List<IPCB_PolygonalShapesWithHoles>() { aShapes[0] });

      List<PolyShapeClipJob.TShapeInfo> lShapes2 = new();
      for (Int32 i = 1, iC = aShapes.Count; i < iC; i++)
      {
        lShapes2.AddRange(ShapeInfoFactory.CreateShapeInfoList(new List<IPCB_PolygonalShapesWithHoles>() { aShapes[i] }));
      }

      PolyShapeClipJob lExecutive = new PolyShapeClipJob(aClipOperation, lShapes1, lShapes2, aExpandSourceShapes);
      Boolean lResult = lExecutive.Execute();
      aClipResult = lExecutive.ClipResult;
      return lResult;
    }

    public static Boolean Clip(TClipOperation aClipOperation, List<IPCB_PolygonalShapesWithHoles> aShapes, out IPCB_PolygonalShapesWithHoles aClipResult, Int32 aExpandSourceShapes = 0)
    {
      List<IPolyShapeClipResultItem> lClipResultList;
      Boolean lResult = Clip(aClipOperation, aShapes, out lClipResultList, aExpandSourceShapes);
      // A false result or a null list yields a null output rather than an empty wrapper.
      if (lResult && (lClipResultList != null))
        aClipResult = PolyShapeClip_ClipResult.CreateClipResult(lClipResultList);
      else
        aClipResult = null;

      return lResult;
    }

    public static Boolean Clip(TClipOperation aClipOperation, IPCB_PolygonalShapesWithHoles aShape1, IPCB_PolygonalShapesWithHoles aShape2, out IPCB_PolygonalShapesWithHoles aClipResult, Int32 aExpandSourceShapes = 0)
    {
      // Each shape is wrapped in a one-element list so the two-list overload treats them as
      // separate operands.
      return Clip(aClipOperation, new List<IPCB_PolygonalShapesWithHoles>(new IPCB_PolygonalShapesWithHoles[] { aShape1 }),
        new List<IPCB_PolygonalShapesWithHoles>(new IPCB_PolygonalShapesWithHoles[] { aShape2 }), out aClipResult, aExpandSourceShapes);
    }

    public static Boolean Clip(TClipOperation aClipOperation, List<IPCB_PolygonalShapesWithHoles> aShapeList1, List<IPCB_PolygonalShapesWithHoles> aShapeList2, out IPCB_PolygonalShapesWithHoles aClipResult, Int32 aExpandSourceShapes = 0)
    {
      // Every contour of aShapeList1 forms the first operand and every contour of aShapeList2 the
      // second, with no split at the first element.
      List<PolyShapeClipJob.TShapeInfo> lShapes1 = ShapeInfoFactory.CreateShapeInfoList(aShapeList1);
      List<PolyShapeClipJob.TShapeInfo> lShapes2 = ShapeInfoFactory.CreateShapeInfoList(aShapeList2);
      PolyShapeClipJob lExecutive = new PolyShapeClipJob(aClipOperation, lShapes1, lShapes2, aExpandSourceShapes);
      Boolean lResult = lExecutive.Execute();
      // The result is wrapped even when Execute reports failure, so callers should check the
      // returned flag before using the output.
      aClipResult = PolyShapeClip_ClipResult.CreateClipResult(lExecutive.ClipResult);
      return lResult;
    }

    public static Boolean ExpandShape(IPCB_PolygonalShapesWithHoles aShape, out IPCB_PolygonalShapesWithHoles aClipResult, Int32 aExpandSourceShapes = 0)
    {
      // Only the first operand is supplied, and aExpandSourceShapes is forwarded to the job
      // unchanged.
      PolyShapeClipJob lExecutive = new PolyShapeClipJob(TClipOperation.clipExpand,
          ShapeInfoFactory.CreateShapeInfoList(new List<IPCB_PolygonalShapesWithHoles>(new IPCB_PolygonalShapesWithHoles[] { aShape })), null, aExpandSourceShapes);
      Boolean lResult = lExecutive.Execute();
      aClipResult = PolyShapeClip_ClipResult.CreateClipResult(lExecutive.ClipResult);
      return lResult;
    }

    public static Boolean ExpandShape(PolygonalShape aShape, out IPCB_PolygonalShapesWithHoles aClipResult, Int32 aExpandSourceShapes = 0)
    {
      IPCB_PolygonalShape lShape = null;
      List<PolyShapeClipJob.TShapeInfo> lShapes = new List<PolyShapeClipJob.TShapeInfo>();
      // If the shape does not expose the interface, the job runs with an empty operand list.
      if (PCBInterfaceSupport.ObjectSupports<IPCB_PolygonalShape>(aShape, out lShape))
        lShapes.Add(new PolyShapeClipJob.TShapeInfo(lShape, false));

      PolyShapeClipJob lExecutive = new PolyShapeClipJob(TClipOperation.clipExpand, lShapes, null, aExpandSourceShapes);
      Boolean lResult = lExecutive.Execute();
      aClipResult = PolyShapeClip_ClipResult.CreateClipResult(lExecutive.ClipResult);
      return lResult;
    }

    public static Boolean RebuildShape(IPCB_PolygonalShapesWithHoles aShape, out IPCB_PolygonalShapesWithHoles aClipResult, Int32 aExpandSourceShapes = 0)
    {
      aClipResult = null;
      // A null container is rejected up front, leaving the output null.
      if (aShape == null)
        return false;

      PolyShapeClipJob lExecutive = new PolyShapeClipJob(TClipOperation.clipRebuildShape,
          ShapeInfoFactory.CreateShapeInfoList(new List<IPCB_PolygonalShapesWithHoles>(new IPCB_PolygonalShapesWithHoles[] { aShape })), null, aExpandSourceShapes);
      Boolean lResult = lExecutive.Execute();
      aClipResult = PolyShapeClip_ClipResult.CreateClipResult(lExecutive.ClipResult);
      return lResult;
    }
  }

  internal static class ShapeInfoFactory
  {
    /// <summary>
    /// Flattens containers in order: for container A with 2 contours and container B with 1, the
    /// result is A0, A1, B0, each with its own hole flag.
    /// </summary>
    public static List<PolyShapeClipJob.TShapeInfo> CreateShapeInfoList(List<IPCB_PolygonalShapesWithHoles> aShapes)
    {
      List<PolyShapeClipJob.TShapeInfo> lShapeInfos = new List<PolyShapeClipJob.TShapeInfo>();
      foreach (IPCB_PolygonalShapesWithHoles lShapes in aShapes)
      {
        for (Int32 i = 0, iC = lShapes.GetState_ShapeCount(); i < iC; i++)
          lShapeInfos.Add(new PolyShapeClipJob.TShapeInfo(lShapes.GetState_Shape(i), lShapes.GetState_ShapeIsHole(i)));
      }

      return lShapeInfos;
    }
  }
}
