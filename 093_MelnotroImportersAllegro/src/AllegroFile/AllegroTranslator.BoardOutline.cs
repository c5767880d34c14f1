/*
 * Turns imported tracks and arcs into a board outline and board cutouts. ImportBoardOutline works
 * in four stages: it filters and removes duplicates from the input list, chains primitives whose
 * ends touch (tested by PrimitivesConnected), builds one polygon per chain, and after sorting
 * chooses one chain as the outline and makes the rest cutouts. The remaining helpers are called
 * from elsewhere with their inputs passed in small context structs. They find split lines where
 * two contours run close together, turn regions into room confinement rules, build rectangular pad
 * regions, and check whether a via has one size on every mid layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using PCB;
using RT_PCB;
using RT_PolyShapeUtils_Interfaces;
using AllegroUtils = Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils.AllegroUtils;

namespace Melnotro.Importers.Allegro.AllegroFile;

public static partial class AllegroTranslator
{
  public partial class TAllegroTranslator
  {
    /// <summary>
    /// Reads the ends of the track or arc at context.contour[index] and returns whichever of pointA
    /// or pointB lies near one of those ends. If neither does, it returns pointB. Any primitive
    /// that is not a track is cast to an arc, so the list is expected to hold only tracks and arcs.
    /// </summary>
    internal static TCoordPoint GetNearContourPoint(int index, TCoordPoint pointA, TCoordPoint pointB, ref ContourContext context)
    {
      IPCB_Primitive contour = context.contour[index];
      TCoordPoint result = pointB;
      TCoordPoint startPoint;
      TCoordPoint endPoint;
      if (contour.GetState_ObjectID() == TObjectId.eTrackObject)
      {
        IPCB_Track track = (IPCB_Track)contour;
        startPoint = new TCoordPoint
        {
          x = track.GetState_X1(),
          y = track.GetState_Y1()
        };
        endPoint = new TCoordPoint
        {
          x = track.GetState_X2(),
          y = track.GetState_Y2()
        };
      }
      else
      {
        IPCB_Arc arc = (IPCB_Arc)contour;
        startPoint = new TCoordPoint
        {
          x = arc.GetState_StartX(),
          y = arc.GetState_StartY()
        };
        endPoint = new TCoordPoint
        {
          x = arc.GetState_EndX(),
          y = arc.GetState_EndY()
        };
      }
      // The checks run start-vs-A, start-vs-B, end-vs-A, end-vs-B, so when both points are near
      // the start, pointA wins.
      if (AllegroUtils.PointsNear(startPoint, pointA))
        result = pointA;
      else if (AllegroUtils.PointsNear(startPoint, pointB))
        result = pointB;
      else if (AllegroUtils.PointsNear(endPoint, pointA))
        result = pointA;
      else if (AllegroUtils.PointsNear(endPoint, pointB))
        result = pointB;
      return result;
    }

    /// <summary>
    /// This method empties and rewrites the caller's list. Only outline-layer and cutout-layer
    /// tracks and arcs take part in polygon building. Primitives on other layers are added to the
    /// board unchanged at the end.
    /// </summary>
    private void ImportBoardOutline(List<IPCB_Primitive> data)
    {
      V7_Layer outlineLayer = ConvertLayerNameToCylelorLayer(fAllegroFile.OutlineLayerName);
      V7_Layer cutoutLayer = ConvertLayerNameToCylelorLayer(fAllegroFile.CutoutLayerName);
      List<IPCB_Primitive> otherLayerPrims = new List<IPCB_Primitive>();
      List<object> polyObjs = new List<object>();
      // The loop runs backwards so that RemoveAt(i) never shifts an entry that has not been
      // visited yet. Primitives that are neither tracks nor arcs are dropped completely.
      for (int i = data.Count - 1; i >= 0; i--)
      {
        IPCB_Primitive prim = data[i];
        if (prim.GetState_ObjectID() != TObjectId.eArcObject && prim.GetState_ObjectID() != TObjectId.eTrackObject)
          data.RemoveAt(i);
        else if (prim.GetState_V7Layer().ID != outlineLayer.ID && prim.GetState_V7Layer().ID != cutoutLayer.ID)
        {
          otherLayerPrims.Add(prim);
          data.RemoveAt(i);
        }
        else
        {
          // Each entry is compared only with entries at lower indices. When a match is found the
          // later copy is removed, so the earliest occurrence survives. Start is compared with
          // start and end with end, so a copy drawn in the reverse direction is kept.
          for (int j = i - 1; j >= 0; j--)
          {
            IPCB_Primitive earlierPrim = data[j];
            if (prim.GetState_ObjectID() == earlierPrim.GetState_ObjectID() && prim.GetState_V7Layer().ID == earlierPrim.GetState_V7Layer().ID && BaseGeometry.AreEqual(GetStartPoint(prim), GetStartPoint(earlierPrim)) && BaseGeometry.AreEqual(GetEndPoint(prim), GetEndPoint(earlierPrim)))
            {
              data.RemoveAt(i);
              break;
            }
          }
        }
      }
      // Each pass seeds a chain with the last remaining primitive. The chain then grows at both
      // ends until a full scan adds nothing more.
      while (data.Count > 0)
      {
        IPCB_Primitive prim = data[data.Count - 1];
        data.RemoveAt(data.Count - 1);
        AllegroUtils.TOutlinePolygonBuilder builder = new AllegroUtils.TOutlinePolygonBuilder();
        builder.List.Add(prim);
        bool grew = true;
        while (grew)
        {
          grew = false;
          // Example: seed A (0,0)-(10,0). Candidate B (10,0)-(10,10) touches the last element, so
          // it is appended. Candidate C (0,10)-(0,0) touches the first element, so it is inserted
          // at index 0. PrimitivesConnected accepts any pair of ends, so direction is ignored.
          for (int j = data.Count - 1; j >= 0; j--)
          {
            IPCB_Primitive candidate = data[j];
            if (PrimitivesConnected(builder.List.Last(), candidate))
            {
              data.RemoveAt(j);
              builder.List.Add(candidate);
              grew = true;
            }
            else if (PrimitivesConnected(candidate, builder.List.First()))
            {
              data.RemoveAt(j);
              builder.List.Insert(0, candidate);
              grew = true;
            }
          }
        }
        // A primitive that connects to nothing forms a chain of one. It has already been removed
        // from data and is not added to the board anywhere.
        if (builder.List.Count > 1)
          polyObjs.Add(builder);
      }
      for (int i = 0; i < polyObjs.Count; i++)
      {
        AllegroUtils.TOutlinePolygonBuilder builder = ((AllegroUtils.TOutlinePolygonBuilder)polyObjs[i]);
        // The polygon may be null, and the later steps test for that.
        builder.Poly = GetOutlinePolygon(builder.List);
      }
      if (polyObjs.Count > 0)
      {
        polyObjs.Sort(ComparePolyBuilders);
        // If no chain is on the outline layer, has a polygon and passes PolyBuilderIsClosed,
        // outlineIndex stays 0. In that case the first chain after sorting is used as the outline
        // anyway.
        int outlineIndex = 0;
        int count = polyObjs.Count;
        for (int i = 0; i < count; i++)
        {
          AllegroUtils.TOutlinePolygonBuilder aPolyBuilder = ((AllegroUtils.TOutlinePolygonBuilder)polyObjs[i]);
          if (aPolyBuilder.Poly != null && aPolyBuilder.Poly.GetState_V7Layer().ID == outlineLayer.ID && PolyBuilderIsClosed(aPolyBuilder.Poly))
          {
            outlineIndex = i;
            break;
          }
        }
        AllegroUtils.TOutlinePolygonBuilder polyBuilder = ((AllegroUtils.TOutlinePolygonBuilder)polyObjs[outlineIndex]);
        // Only the outline chain's own tracks and arcs go onto the board. For every other chain,
        // only its polygon is added, marked as a board cutout.
        AddObjectsToBoard(polyBuilder.List);
        AddPCBObjectToCollection(polyBuilder.Poly);
        int polyObjCount = polyObjs.Count;
        for (int i = 0; i < polyObjCount; i++)
        {
          if (i != outlineIndex)
          {
            polyBuilder = ((AllegroUtils.TOutlinePolygonBuilder)polyObjs[i]);
            if (polyBuilder.Poly != null)
            {
              polyBuilder.Poly.SetState_Kind(TRegionKind.eRegionKind_BoardCutout);
              fIBoard.AddPCBObject(polyBuilder.Poly);
            }
          }
        }
      }
      // These are added even when no polygon was built.
      AddObjectsToBoard(otherLayerPrims);
    }

    /// <summary>
    /// Returns the track's X1/Y1 or the arc's start point. Any other object kind yields (0,0).
    /// GetEndPoint follows the same pattern for the far end.
    /// </summary>
    internal static TCoordPoint GetStartPoint(IPCB_Primitive prim)
    {
      TCoordPoint result;
      if (prim.GetState_ObjectID() == TObjectId.eTrackObject)
        result = new TCoordPoint
        {
          x = ((IPCB_Track)prim).GetState_X1(),
          y = ((IPCB_Track)prim).GetState_Y1()
        };
      else if (prim.GetState_ObjectID() == TObjectId.eArcObject)
        result = new TCoordPoint
        {
          x = ((IPCB_Arc)prim).GetState_StartX(),
          y = ((IPCB_Arc)prim).GetState_StartY()
        };
      else
        result = new TCoordPoint
        {
          x = 0,
          y = 0
        };

      return result;
    }

    internal static TCoordPoint GetEndPoint(IPCB_Primitive prim)
    {
      TCoordPoint result;
      if (prim.GetState_ObjectID() == TObjectId.eTrackObject)
        result = new TCoordPoint
        {
          x = ((IPCB_Track)prim).GetState_X2(),
          y = ((IPCB_Track)prim).GetState_Y2()
        };
      else if (prim.GetState_ObjectID() == TObjectId.eArcObject)
        result = new TCoordPoint
        {
          x = ((IPCB_Arc)prim).GetState_EndX(),
          y = ((IPCB_Arc)prim).GetState_EndY()
        };
      else
        result = new TCoordPoint
        {
          x = 0,
          y = 0
        };

      return result;
    }

    /// <summary>
    /// Both primitives must be on the same layer. After that, any of the four end pairings being
    /// near per PointsNear counts as connected. Because all four pairings are tested, the result
    /// does not depend on argument order.
    /// </summary>
    internal static bool PrimitivesConnected(IPCB_Primitive first, IPCB_Primitive second)
    {
      bool result;
      if (first.GetState_Layer() != (second).GetState_Layer())
      {
        result = false;
      }
      else if (AllegroUtils.PointsNear(GetStartPoint(first), GetStartPoint(second)))
      {
        result = true;
      }
      else if (AllegroUtils.PointsNear(GetStartPoint(first), GetEndPoint(second)))
      {
        result = true;
      }
      else if (AllegroUtils.PointsNear(GetEndPoint(first), GetStartPoint(second)))
      {
        result = true;
      }
      else if (AllegroUtils.PointsNear(GetEndPoint(first), GetEndPoint(second)))
      {
        result = true;
      }
      else
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Math.Round uses round-half-to-even by default, so 2.5 becomes 2 and 3.5 becomes 4 before the
    /// line is created.
    /// </summary>
    private void CreateBoardSplitLine(TPoint2D p1, TPoint2D p2)
    {
      TCoordPoint startPoint;
      startPoint.x = (int)Math.Round(p1.X);
      startPoint.y = (int)Math.Round(p1.Y);
      TCoordPoint endPoint;
      endPoint.x = (int)Math.Round(p2.X);
      endPoint.y = (int)Math.Round(p2.Y);
      fIBoard.GetState_BoardOutline().CreateSplitLine(startPoint, endPoint);
    }

    /// <summary>
    /// Every non-degenerate edge of hContour1 is tested against every edge of fContour1, and each
    /// contour's closing edge from its last point back to point 0 is included. The h edge is
    /// recorded once for each f edge it matches, so duplicates are possible. The finally block then
    /// merges nearby recorded edges into groups and keeps the longest edge of each group.
    /// </summary>
    internal static void FindSplitLines(IPCB_Contour hContour1, IPCB_Contour fContour1, V7_Layer layer1, ref SplitLineContext context)
    {
      TCoordPoint fPoint1 = default;
      TCoordPoint fPoint2 = default;
      TCoordPoint hPoint1 = default;
      TCoordPoint hPoint2 = default;
      TCoordPoint fMidPoint = default;
      TCoordPoint hMidPoint = default;
      TPoint2D[] edge = new TPoint2D[2];
      List<TPoint2D[]> aPolyArrayList = new List<TPoint2D[]>();
      try
      {
        int countH = hContour1.GetState_Count();
        for (int hIndex = 0; hIndex < countH; hIndex++)
        {
          hPoint1.x = hContour1.GetState_PointX(hIndex);
          hPoint1.y = hContour1.GetState_PointY(hIndex);
          // The last index wraps to point 0, which closes the contour.
          if (hIndex < hContour1.GetState_Count() - 1)
          {
            hPoint2.x = hContour1.GetState_PointX(hIndex + 1);
            hPoint2.y = hContour1.GetState_PointY(hIndex + 1);
          }
          else
          {
            hPoint2.x = hContour1.GetState_PointX(0);
            hPoint2.y = hContour1.GetState_PointY(0);
          }

          // Zero-length edges, where both ends are equal, are skipped.
          if (!BaseGeometry.AreNotEqual(hPoint1, hPoint2))
            continue;

          int countF = fContour1.GetState_Count();
          for (int fIndex = 0; fIndex < countF; fIndex++)
          {
            fPoint1.x = fContour1.GetState_PointX(fIndex);
            fPoint1.y = fContour1.GetState_PointY(fIndex);
            if (fIndex < fContour1.GetState_Count() - 1)
            {
              fPoint2.x = fContour1.GetState_PointX(fIndex + 1);
              fPoint2.y = fContour1.GetState_PointY(fIndex + 1);
            }
            else
            {
              fPoint2.x = fContour1.GetState_PointX(0);
              fPoint2.y = fContour1.GetState_PointY(0);
            }

            // Edges further apart than 50000 are rejected first, before the midpoint test runs.
            if (!BaseGeometry.AreNotEqual(fPoint1, fPoint2) || !(AllegroUtils.DistanceSegmentToSegment(fPoint1.x, fPoint1.y, fPoint2.x, fPoint2.y, hPoint1.x, hPoint1.y, hPoint2.x, hPoint2.y) < 50000d))
              continue;

            // Integer division truncates toward zero, so the midpoints can be up to one unit off.
            fMidPoint.x = (fPoint1.x + fPoint2.x) / 2;
            fMidPoint.y = (fPoint1.y + fPoint2.y) / 2;
            hMidPoint.x = (hPoint1.x + hPoint2.x) / 2;
            hMidPoint.y = (hPoint1.y + hPoint2.y) / 2;
            AllegroUtils.ClosestPointOnSegmentFromPoint(fPoint1.x, fPoint1.y, fPoint2.x, fPoint2.y, hMidPoint.x, hMidPoint.y, out var nearestX, out var nearestY);
            AllegroUtils.ClosestPointOnSegmentFromPoint(hPoint1.x, hPoint1.y, hPoint2.x, hPoint2.y, fMidPoint.x, fMidPoint.y, out var hNearestX, out var hNearestY);
            // Example: h edge (0,0)-(100000,0) and f edge (0,5000)-(100000,5000). hMid (50000,0)
            // projects to (50000,5000), which is 5000 away and under 10000, so the edge is kept.
            // With the f edge at y=20000, both distances are 20000 and the pair is skipped.
            if (!(AllegroUtils.Distance(hMidPoint.x, hMidPoint.y, nearestX, nearestY) < 10000d) && !(AllegroUtils.Distance(fMidPoint.x, fMidPoint.y, hNearestX, hNearestY) < 10000d))
              continue;

            edge = new TPoint2D[2];
            edge[0].X = hPoint1.x;
            edge[0].Y = hPoint1.y;
            edge[1].X = hPoint2.x;
            edge[1].Y = hPoint2.y;
            aPolyArrayList.Add(edge);
          }
        }
      }
      finally
      {
        // Grouping runs in finally, so edges gathered before a failed contour read are still
        // turned into split lines. Each group is seeded with the last recorded edge. One forward
        // scan then adds any edge lying within 10000 of an edge already in the group, adjusting
        // the index and count after each removal.
        List<TPoint2D[]> group = new List<TPoint2D[]>();
        for (int lastIndex = aPolyArrayList.Count - 1; lastIndex >= 0; lastIndex = aPolyArrayList.Count - 1)
        {
          edge = aPolyArrayList[lastIndex];
          aPolyArrayList.RemoveAt(lastIndex);
          group.Add(edge);
          int count = aPolyArrayList.Count;
          for (int candidateIndex = 0; candidateIndex < count; candidateIndex++)
          {
            if (lastIndex == candidateIndex)
              continue;

            TPoint2D[] candidateEdge = aPolyArrayList[candidateIndex];
            for (int k = group.Count - 1; k >= 0; k--)
            {
              TPoint2D[] groupEdge = group[k];
              if (AllegroUtils.DistanceSegmentToSegment(groupEdge[0].X, groupEdge[0].Y, groupEdge[1].X, groupEdge[1].Y, candidateEdge[0].X, candidateEdge[0].Y, candidateEdge[1].X, candidateEdge[1].Y) < 10000d)
              {
                group.Add(candidateEdge);
                aPolyArrayList.RemoveAt(candidateIndex);
                candidateIndex--;
                count--;
                break;
              }
            }
          }

          // The group always holds at least its seed edge, so indexMax ends up valid. Because the
          // comparison is strict, the first of several equally long edges is kept.
          double maxLength = double.MinValue;
          int indexMax = -1;
          int groupCount = group.Count;
          for (int groupIndex = 0; groupIndex < groupCount; groupIndex++)
          {
            double length = AllegroUtils.Distance(group[groupIndex][0], group[groupIndex][1]);
            if (length > maxLength)
            {
              maxLength = length;
              indexMax = groupIndex;
            }
          }

          context.splitLineList.Add(group[indexMax]);
          group.Clear();
        }
      }
    }

    /// <summary>
    /// Moves every entry that is an IPCB_Primitive with a layer other than eNoLayer into
    /// context.pcblist. The input list is cleared in every case, so all other entries are
    /// discarded.
    /// </summary>
    private void CollectPrimitives(List<object> list, ref PrimitiveCollectContext context)
    {
      for (int i = 0, count = list.Count; i < count; i++)
      {
        var item = list[i] as IPCB_Primitive;
        if (item != null && item.GetState_Layer() != TV6_Layer.eNoLayer)
        {
          context.pcblist.Add(item);
        }
      }

      list.Clear();
    }

    /// <summary>
    /// Returns null in three cases: the layer is a mid layer, the region is not an
    /// IPCB_RegionShape, or the factory returns something other than a confinement rule. Otherwise
    /// the region's segments are copied one by one, and arc fields are copied only for arc
    /// segments.
    /// </summary>
    private IPCB_ConfinementConstraint CreateRoomConstraint(IPCB_Region region, string layerName, ref RoomConstraintContext context)
    {
      V7_Layer v7_Layer = ConvertLayerNameToCylelorLayer(layerName);
      if (!v7_Layer.IsMidLayer())
      {
        IPCB_RegionShape regionShape = region as IPCB_RegionShape;
        if (regionShape != null && PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_ConfinementConstraint) is IPCB_ConfinementConstraint constraint)
        {
          constraint.SetState_PointCount(regionShape.GetState_ShapeSegmentCount());
          for (int i = 0, count = regionShape.GetState_ShapeSegmentCount(); i < count; i++)
          {
            var segments = constraint.GetState_Segments(i);
            segments.Kind = regionShape.GetState_ShapeSegment(i).Kind;
            segments.vx = regionShape.GetState_ShapeSegment(i).vx;
            segments.vy = regionShape.GetState_ShapeSegment(i).vy;
            if (segments.Kind == TPolySegmentType.ePolySegmentArc)
            {
              segments.cx = regionShape.GetState_ShapeSegment(i).cx;
              segments.cy = regionShape.GetState_ShapeSegment(i).cy;
              segments.Angle1 = regionShape.GetState_ShapeSegment(i).Angle1;
              segments.Angle2 = regionShape.GetState_ShapeSegment(i).Angle2;
              segments.Radius = regionShape.GetState_ShapeSegment(i).Radius;
            }
            constraint.SetState_Segments(i, segments);
          }

          // A line segment copied from segment 0 is written at index PointCount, one past the
          // copied segments, so the outline ends at its first vertex.
          var closingSegment = constraint.GetState_Segments(0);
          closingSegment.Kind = TPolySegmentType.ePolySegmentLine;
          constraint.SetState_Segments(constraint.GetState_PointCount(), closingSegment);

          if (!context.isKeepIn)
          {
            constraint.SetState_Kind(TConfinementStyle.eConfineOut);
            constraint.SetState_Name("RoomsKeepOut"+Gv_RoomId);
          }
          else
          {
            constraint.SetState_Kind(TConfinementStyle.eConfineIn);
            constraint.SetState_Name("RoomsKeepin"+Gv_RoomId);
          }

          constraint.SetState_Scope1Expression("All");
          // Gv_RoomId is advanced after each constraint, so the next one gets a different name
          // suffix.
          Gv_RoomId++;

          constraint.SetState_ConstraintLayer(V7_Layer.V7ToV6(v7_Layer.Data));
          constraint.SetState_V7Layer(v7_Layer.Data);
          return constraint;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the via's stack size when every mid layer and internal plane layer in the stack view
    /// has the same size. It returns -1 at the first layer that differs, and 0 when there are no
    /// such layers. Example: sizes 500, 500, 600 give -1.
    /// </summary>
    private int GetUniformMidLayerViaSize(IPCB_Via pcbVia)
    {
      int size;
      bool found = false;
      size = 0;
      for (int i = 0, count = fAllegroFile.LayerStackView.GetLayerCount(); i < count; i++)
      {
        var layer = fAllegroFile.LayerStackView.GetLayer(i).CylelorLayer;
        if (!layer.IsMidLayer() && !layer.IsInternalPlaneLayer())
          continue;

        if (!found)
        {
          found = true;
          size = pcbVia.GetState_StackSizeOnLayer(layer.Data);
        }
        else if (size != pcbVia.GetState_StackSizeOnLayer(layer.Data))
        {
          return -1;
        }
      }

      return size;
    }

    /// <summary>
    /// Builds an aWidth by aHeight rectangle around the origin with corners (-w/2,+h/2),
    /// (+w/2,+h/2), (+w/2,-h/2), (-w/2,-h/2), then places it at the pin. Halves use integer
    /// division, so a width of 101 gives a rectangle 100 wide. If the factory returns no region,
    /// the result is null. If it returns a region that is not an IPCB_RegionShape, that region is
    /// returned unshaped.
    /// </summary>
    internal static IPCB_Region CreatePadRegion(int shift, double aRot, int aWidth, int aHeight, TCoordPoint offset, ref PadRegionContext context)
    {
      TPolySegment segment = default;
      IPCB_Region result = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eRegionObject) as IPCB_Region;
      if (result == null)
      {
        return result;
      }

      if (result is not IPCB_RegionShape regionShape)
      {
        return result;
      }

      int centerX = 0;
      int centerY = 0;
      int halfWidth = aWidth / 2;
      int halfHeight = aHeight / 2;
      result.SetState_Kind(TRegionKind.eRegionKind_Copper);
      regionShape.SetState_ShapeSegmentCount(4);
      segment.Kind = TPolySegmentType.ePolySegmentLine;
      segment.vx = centerX - halfWidth;
      segment.vy = centerY + halfHeight;
      segment.cx = 0;
      segment.cy = 0;
      segment.Radius = 0;
      segment.Angle1 = 0;
      segment.Angle2 = 0;
      regionShape.SetState_ShapeSegment(0, segment);
      segment.Kind = TPolySegmentType.ePolySegmentLine;
      segment.vx = centerX + halfWidth;
      segment.vy = centerY + halfHeight;
      segment.cx = 0;
      segment.cy = 0;
      segment.Radius = 0;
      segment.Angle1 = 0;
      segment.Angle2 = 0;
      regionShape.SetState_ShapeSegment(1, segment);
      segment.Kind = TPolySegmentType.ePolySegmentLine;
      segment.vx = centerX + halfWidth;
      segment.vy = centerY - halfHeight;
      segment.cx = 0;
      segment.cy = 0;
      segment.Radius = 0;
      segment.Angle1 = 0;
      segment.Angle2 = 0;
      regionShape.SetState_ShapeSegment(2, segment);
      segment.Kind = TPolySegmentType.ePolySegmentLine;
      segment.vx = centerX - halfWidth;
      segment.vy = centerY - halfHeight;
      segment.cx = 0;
      segment.cy = 0;
      segment.Radius = 0;
      segment.Angle1 = 0;
      segment.Angle2 = 0;
      regionShape.SetState_ShapeSegment(3, segment);
      segment.Kind = TPolySegmentType.ePolySegmentLine;
      segment.vx = centerX - halfWidth;
      segment.vy = centerY + halfHeight;
      segment.cx = 0;
      segment.cy = 0;
      segment.Radius = 0;
      segment.Angle1 = 0;
      segment.Angle2 = 0;
      // This fifth segment, at index Count, repeats corner 0 so the contour closes.
      regionShape.SetState_ShapeSegment(regionShape.GetState_ShapeSegmentCount(), segment);
      regionShape.UpdateContourFromShape(true);
      // centerX and centerY are reused here. They are zero while the shape is built, and from this line
      // on they hold the placed centre that the mirror and the rotation pivot on.
      centerX = context.pin.Location.x + offset.x;
      centerY = context.pin.Location.y + offset.y;
      result.SetState_Layer(V7LayerHelper.ToTV6(context.cylelorLayer));
      // The rectangle's centre lands at (centerX - shift, centerY), but the mirror and the
      // rotation pivot on the unshifted centre. Example: pin (1000,2000), zero offset, shift 100
      // places the centre at (900,2000) and rotates it around (1000,2000).
      result.MoveByXY(centerX - shift, centerY);
      if (context.mirror)
      {
        result.Mirror(centerY, TMirrorOperation.eVMirror);
      }

      // Mirroring happens before rotation, and the rotation is skipped only when aRot is exactly
      // zero.
      if (aRot != 0d)
      {
        result.RotateAroundXY(centerX, centerY, aRot);
      }

      return result;
    }

    /// <summary>
    /// Returns the first TAllegroArc in list order, or null for an empty list or one with no arcs.
    /// FindFirstLine does the same for lines.
    /// </summary>
    internal static TAllegroArc FindFirstArc(List<TAllegroObj> list)
    {
      for (int i = 0, count = list.Count; i < count; i++)
      {
        if (list[i] is TAllegroArc)
        {
          return (TAllegroArc)list[i];
        }
      }

      return null;
    }

    internal static TAllegroLine FindFirstLine(List<TAllegroObj> list)
    {
      for (int i = 0, count = list.Count; i < count; i++)
      {
        if (list[i] is TAllegroLine)
        {
          return (TAllegroLine)list[i];
        }
      }

      return null;
    }

    internal struct ContourContext
    {
      public List<IPCB_Primitive> contour;
    }

    /// <summary>
    /// The caller must create splitLineList before calling FindSplitLines, because found lines are
    /// appended to it directly.
    /// </summary>
    internal struct SplitLineContext
    {
      public List<TPoint2D[]> splitLineList;
    }

    internal struct PrimitiveCollectContext
    {
      public TAllegroTranslator translator;
      public List<IPCB_Primitive> pcblist;
    }

    internal struct RoomConstraintContext
    {
      public TAllegroTranslator translator;

      public bool isKeepIn;
    }

    internal struct PadRegionContext
    {
      public TAllegroPin pin;

      public V7_Layer cylelorLayer;

      public bool mirror;
    }
  }

  /// <summary>
  /// Runs the board translator for a single library component that is passed in at construction.
  /// </summary>
  public class TAllegroLibTranslator : TAllegroTranslator
  {
    private IPCB_LibComponent fComponent;

    /// <summary>
    /// Returns the name of the first enabled Allegro layer mapped to the given layer ID, or an
    /// empty string when none matches.
    /// </summary>
    private string GetAllegroLayerName(V7_Layer cylelorLayer)
    {
      var result = "";
      for (int i = 0, count = AllegroFile.GetNumLayers(); i < count; i++)
      {
        var allegroLayer = AllegroFile.GetLayer(i);
        if (allegroLayer.Enabled && cylelorLayer.ID == allegroLayer.CylelorLayer.ID)
        {
          result = allegroLayer.LayerName;
          return result;
        }
      }
      return result;
    }
    
    /// <summary>
    /// The pcbComp argument is ignored, and the stored library component is passed to the base
    /// method instead.
    /// </summary>
    public override void CheckUpdate3DBody(IPCB_Region regn, string layerName, IPCB_Group pcbComp, TCoordPoint offset, int? standoffHeight=null,int? overallHeight=null)
    {
      base.CheckUpdate3DBody(regn, layerName, fComponent, offset, standoffHeight, overallHeight);
    }

    public TAllegroLibTranslator(IPCB_Board board, IPCB_LibComponent component, TAllegroDesign aAllegroFile, 
      bool importAutoCutouts, bool polygonConnectStyleDirect, bool planeConnectStyleDirect)
      : base(board, aAllegroFile, true, importAutoCutouts, polygonConnectStyleDirect, planeConnectStyleDirect)
    {
      fComponent = component;
    }
  }
}
