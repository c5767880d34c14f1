/*
 * Converts geometry between board primitives (contours, regions, polygons, board outlines, arcs)
 * and the comparison model's geometry objects, in both directions. Board coordinates become mil
 * points through MathHelper on the way in and go back through MilToCoord on the way out. Curved
 * outlines are read as lists of TPolySegment vertices, where each segment ends at the next
 * segment's vertex and the last one wraps to the first. GetSegmentGeometry and GetPolySegment are
 * the matching pair for single segments. The stored client is needed only by writers that must
 * create new board contours or that check for it before changing the board.
 */
using System;
using RT_Comparison.Interfaces;
using RT_PCB;
using TeldeZa.Helpers;
using RT_ClientServerInterface;

namespace Melnotro.Implementation.PcbObjectModel
{
    public class GeometryConverter : ICMP_PCBGeometryConverter
    {
        /// <summary>
        /// Used by AddPCBRegionHoleContour to create new board contours; the Set methods that check
        /// it throw ArgumentNullException when it is null.
        /// </summary>
        private IClient client;

        public GeometryConverter(IClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Builds one segment per pair of neighbouring points. When the contour is closed, its last
        /// stored point is not used, and the segment from the last kept point back to point 0
        /// closes the loop: 5 points on a closed contour give pointsNum 4 and segments 0-1, 1-2,
        /// 2-3, 3-0. An open contour with 5 points gives 4 segments and no wrap. Empty input gives
        /// no segments.
        /// </summary>
        public ICMP_CurvedContourGeometry ConvertToCurvedContour(ICMP_ContourGeometry contour)
        {
            ICMP_CurvedContourGeometry curvedContour = Factory.CreateCurvedContourGeometry();
            curvedContour.SetIsHole(contour.GetIsHole());
            var segments = curvedContour.GetSegments();
            var points = contour.GetPoints();
            int pointsNum = points.GetCount();
            bool isClosed = contour.GetIsClosed();
            if (isClosed)
                pointsNum--;
            for (int i = 0; i < pointsNum; i++)
            {
                // The modulo wraps the last index to 0. For an open contour this wrap is the
                // signal to stop, so the open contour gets no closing segment.
                int nextIndex = (i + 1) % pointsNum;
                if (!isClosed && nextIndex == 0)
                    break;
                var p1 = points.Get(i);
                var p2 = points.Get(nextIndex);
                var newSegm = segments.AddSegment();
                newSegm.SetStartPoint(p1);
                newSegm.SetEndPoint(p2);
            }
            return curvedContour;
        }

        /// <summary>
        /// Walks the segments in order and keeps each start point, adding the end point only for
        /// the last segment. 4 segments therefore give 5 points. Arc centres and directions are
        /// dropped, so arcs become straight chords. No segments give an empty point list.
        /// </summary>
        public ICMP_ContourGeometry ConvertToLineContour(ICMP_CurvedContourGeometry contour)
        {
            ICMP_ContourGeometry lineContour = Factory.CreateContourGeometry();
            lineContour.SetIsHole(contour.GetIsHole());
            var points = lineContour.GetPoints();
            var segments = contour.GetSegments();
            int segmentsCount = segments.GetCount();
            for (int i = 0; i < segmentsCount; i++)
            {
                var segm = segments.Get(i);
                points.Add(segm.GetStartPoint());
                if (i == segmentsCount - 1)
                    points.Add(segm.GetEndPoint());
            }
            return lineContour;
        }

        /// <summary>
        /// Reads every board point in order, converted to mils, and always marks the result closed.
        /// ConvertToCurvedContour and SetPCBContourGeometry both drop the last point of a closed
        /// contour.
        /// </summary>
        public ICMP_ContourGeometry GetPCBContourGeometry(object argPCBContour)
        {
            var pcbContour = argPCBContour as IPCB_Contour;
            ICMP_ContourGeometry geometry = Factory.CreateContourGeometry();

            var points = geometry.GetPoints();
            var pointsCount = pcbContour.GetState_Count();
            for (int i = 0; i < pointsCount; i++)
            {
                var p = MathHelper.CoordsToPointInMil(pcbContour.GetState_PointX(i), pcbContour.GetState_PointY(i));
                points.Add(p);
            }
            geometry.SetIsClosed(true);
            return geometry;
        }

        /// <summary>
        /// Largest distance, in mils, between the next vertex and the end point recomputed from an
        /// arc's own angle and radius before the recomputed point replaces the vertex.
        /// </summary>
        private const double EndPointEpsilonMil = 0.1;

        /// <summary>
        /// The argument has to be both an IPCB_Region and an IPCB_RegionShape. The outer outline
        /// comes from the shape segments, each paired with its successor so that segment i ends
        /// where segment i+1 starts and the last ends at segment 0. Holes are read as closed point
        /// contours, flagged as holes and converted to straight-segment curved contours.
        /// </summary>
        public ICMP_CurvedPolygonGeometry GetPCBRegionGeometry(object argPCBRegion)
        {
            var pcbRegion = argPCBRegion as IPCB_Region;
            var pcbRegionShape = pcbRegion as IPCB_RegionShape;
            ICMP_CurvedPolygonGeometry geometry = Factory.CreateCurvedPolygonGeometry();

            var contour = geometry.AddNewContour();
            contour.SetIsHole(false);
            var segmentsList = contour.GetSegments();

            var pointsCount = pcbRegionShape.GetState_ShapeSegmentCount();
            for (int i = 0; i < pointsCount; i++) {
                // With 3 shape segments, the pairs are 0-1, 1-2 and 2-0, so the outline closes on
                // itself without a repeated vertex.
                int j = (i + 1) % pointsCount;

                var ptSeg = pcbRegionShape.GetState_ShapeSegment(i);
                var nextPtSeg = pcbRegionShape.GetState_ShapeSegment(j);

                segmentsList.Add(GetSegmentGeometry(ptSeg, nextPtSeg));
            }

            for (int i = 0; i < pcbRegion.GetHoleCount(); i++)
            {
                var holeGeometry = GetPCBContourGeometry(pcbRegion.GetHole(i));
                holeGeometry.SetIsHole(true);
                geometry.AddContour(ConvertToCurvedContour(holeGeometry));
            }

            return geometry;
        }

        /// <summary>
        /// Produces a single non-hole contour from the polygon's segment list, with the same
        /// wrap-around pairing as GetPCBRegionGeometry. Polygons are read without holes.
        /// </summary>
        public ICMP_CurvedPolygonGeometry GetPCBPolygonGeometry(object argPCBPolygon)
        {
            var pcbPolygon = argPCBPolygon as IPCB_Polygon;
            ICMP_CurvedPolygonGeometry geometry = Factory.CreateCurvedPolygonGeometry();

            var contour = geometry.AddNewContour();
            contour.SetIsHole(false);
            var segmentsList = contour.GetSegments();

            var pointsCount = pcbPolygon.GetState_PointCount();
            for (int i = 0; i < pointsCount; i++)
            {
                int j = (i + 1) % pointsCount;

                var ptSeg = pcbPolygon.GetState_Segments(i);
                var nextPtSeg = pcbPolygon.GetState_Segments(j);

                segmentsList.Add(GetSegmentGeometry(ptSeg, nextPtSeg));
            }

            return geometry;
        }

        /// <summary>
        /// Each board contour becomes a closed point contour, and its hole flag is taken from the
        /// polygon at the same index, so the contour order is kept.
        /// </summary>
        public ICMP_PolygonGeometry GetPCBGeometricPolygonGeometry(object argPCBGeometricPolygon)
        {
            var pcbGeometricPolygon = argPCBGeometricPolygon as IPCB_GeometricPolygon;
            var count = pcbGeometricPolygon.GetState_Count();
            var geometry = Factory.CreatePolygonGeometry();

            for (int i = 0; i < count; i++)
            {
                var pcbContour = pcbGeometricPolygon.GetState_Contour(i);
                var contourGeometry = GetPCBContourGeometry(pcbContour);
                contourGeometry.SetIsHole(pcbGeometricPolygon.GetState_IsHole(i));
                geometry.AddContour(contourGeometry);
            }

            return geometry;
        }

        /// <summary>
        /// The segment runs from this vertex to the next one's vertex. For an arc, the direction
        /// comes from the start point, centre and the two stored angles. The end is then recomputed
        /// on the circle, using Angle1 for clockwise arcs and Angle2 otherwise. This matches
        /// GetPolySegment, which stores a clockwise arc's end angle in Angle1.
        /// </summary>
        private ICMP_SegmentGeometry GetSegmentGeometry(TPolySegment srcCurrSegm, TPolySegment srcNextSegm)
        {
            var startPoint = MathHelper.CoordsToPointInMil(srcCurrSegm.vx, srcCurrSegm.vy);
            var endPoint = MathHelper.CoordsToPointInMil(srcNextSegm.vx, srcNextSegm.vy);
            if (srcCurrSegm.Kind == TPolySegmentType.ePolySegmentArc)
            {
                ICMP_ArcGeometry arcCurrSegm = Factory.CreateArcGeometry();
                var center = MathHelper.CoordsToPointInMil(srcCurrSegm.cx, srcCurrSegm.cy);
                arcCurrSegm.SetStartPoint(startPoint);
                arcCurrSegm.SetEndPoint(endPoint);
                arcCurrSegm.SetCenterPoint(center);
                arcCurrSegm.SetIsClockwise(MathHelper.IsArcClockwiseDeg(startPoint, center, srcCurrSegm.Angle1, srcCurrSegm.Angle2));
                var radiusMil = MathHelper.CoordToMil(srcCurrSegm.Radius);
                var p = MathHelper.GetArcPointDeg(center, arcCurrSegm.GetIsClockwise() ? srcCurrSegm.Angle1 : srcCurrSegm.Angle2, radiusMil);
                // if end calculated point is too far from the end of the arc segment - use it as an arc segment end point
                if (MathHelper.GetDistance(endPoint, p) > EndPointEpsilonMil)
                    arcCurrSegm.SetEndPoint(p);

                return arcCurrSegm;
            }

            ICMP_SegmentGeometry segmCurrSegm = Factory.CreateSegmentGeometry();
            segmCurrSegm.SetStartPoint(startPoint);
            segmCurrSegm.SetEndPoint(endPoint);
            return segmCurrSegm;
        }

        /// <summary>
        /// Inverse of GetSegmentGeometry. Only the start point is stored as the vertex, because the
        /// end point is implied by the next segment's vertex. For an arc, the radius is the rounded
        /// distance from the centre to that vertex, in board units. The angles are swapped for
        /// clockwise arcs so that Angle1 holds the end angle.
        /// </summary>
        private TPolySegment GetPolySegment(ICMP_SegmentGeometry srcSegment)
        {
            TPolySegment destSegment = new TPolySegment();
            destSegment.Kind = TPolySegmentType.ePolySegmentLine;
            destSegment.vx = MathHelper.MilToCoord(srcSegment.GetStartPoint().X);
            destSegment.vy = MathHelper.MilToCoord(srcSegment.GetStartPoint().Y);
            var arcSegment = srcSegment as ICMP_ArcGeometry;
            if (arcSegment != null)
            {
                destSegment.Kind = TPolySegmentType.ePolySegmentArc;
                destSegment.cx = MathHelper.MilToCoord(arcSegment.GetCenterPoint().X);
                destSegment.cy = MathHelper.MilToCoord(arcSegment.GetCenterPoint().Y);
                destSegment.Radius = (int)Math.Round(MathHelper.GetDistance(destSegment.cx, destSegment.cy, destSegment.vx, destSegment.vy));
                if (arcSegment.GetIsClockwise())
                {
                    destSegment.Angle1 = MathHelper.ToDegrees(arcSegment.GetEndAngle());
                    destSegment.Angle2 = MathHelper.ToDegrees(arcSegment.GetStartAngle());
                }
                else {
                    destSegment.Angle1 = MathHelper.ToDegrees(arcSegment.GetStartAngle());
                    destSegment.Angle2 = MathHelper.ToDegrees(arcSegment.GetEndAngle());
                }
            }
            return destSegment;
        }

        /// <summary>
        /// Requires an owning board and throws otherwise. The outline is then read through
        /// GetPCBPolygonGeometry, so it must also be castable to IPCB_Polygon.
        /// </summary>
        public ICMP_CurvedPolygonGeometry GetPCBBoardOutlineGeometry(object argPCBBoardOutline)
        {
            var pcbBoardOoutline = argPCBBoardOutline as IPCB_BoardOutline;
            if (pcbBoardOoutline.GetState_Board() == null)
                throw new NullReferenceException("No owner board assigned for a primitive");
            return GetPCBPolygonGeometry(pcbBoardOoutline);
        }

        /// <summary>
        /// One straight segment per split line, from its from point to its to point, converted to
        /// mils. No split lines give an empty list.
        /// </summary>
        public ICMP_SegmentGeometryList GetPCBSplitLinesGeometry(object argPCBBoardOutline)
        {
            var pcbBoardOoutline = argPCBBoardOutline as IPCB_BoardOutline;

            var result = Factory.CreateSegmentGeometryList();
            for (int i = 0; i < pcbBoardOoutline.GetState_SplitLineCount(); i++)
            {
                var line = pcbBoardOoutline.GetState_SplitLine(i);
                var fromPoint = MathHelper.CoordsToPointInMil(line.GetState_FromPoint().x, line.GetState_FromPoint().y);
                var toPoint = MathHelper.CoordsToPointInMil(line.GetState_ToPoint().x, line.GetState_ToPoint().y);
                var segm = Factory.CreateSegmentGeometry();
                segm.SetStartPoint(fromPoint);
                segm.SetEndPoint(toPoint);
                result.Add(segm);
            }
            return result;
        }

        /// <summary>
        /// Same conversion as GetPCBSplitLinesGeometry, but for the bending lines.
        /// </summary>
        public ICMP_SegmentGeometryList GetPCBBendingLinesGeometry(object argPCBBoardOutline)
        {
            var pcbBoardOoutline = argPCBBoardOutline as IPCB_BoardOutline;

            var result = Factory.CreateSegmentGeometryList();
            for (int i = 0; i < pcbBoardOoutline.GetState_BendingLinesCount(); i++)
            {
                var line = pcbBoardOoutline.GetState_BendingLine(i);
                var fromPoint = MathHelper.CoordsToPointInMil(line.GetState_FromPoint().x, line.GetState_FromPoint().y);
                var toPoint = MathHelper.CoordsToPointInMil(line.GetState_ToPoint().x, line.GetState_ToPoint().y);
                var segm = Factory.CreateSegmentGeometry();
                segm.SetStartPoint(fromPoint);
                segm.SetEndPoint(toPoint);
                result.Add(segm);
            }
            return result;
        }

        /// <summary>
        /// Replaces all points of the board contour. A closed geometry is written without its last
        /// point, so 5 points on a closed contour become 4 board points.
        /// </summary>
        public void SetPCBContourGeometry(object argPCBContour, ICMP_ContourGeometry geometry)
        {
            var pcbContour = argPCBContour as IPCB_Contour;
            pcbContour.Clear();
            var points = geometry.GetPoints();
            var pointsCount = points.GetCount();
            if (geometry.GetIsClosed())
                pointsCount--;
            for (int i = 0; i < pointsCount; i++)
            {
                var p = points.Get(i);
                pcbContour.AddPoint(MathHelper.MilToCoord(p.X), MathHelper.MilToCoord(p.Y));
            }
        }

        /// <summary>
        /// The hole needs a new board contour, which can only be made through the client. The
        /// region must also support IPCB_Region2 so that the hole can be attached.
        /// </summary>
        private void AddPCBRegionHoleContour(IPCB_Region pcbRegion, ICMP_ContourGeometry geometry)
        {
            if (client == null) {
			    throw new ArgumentNullException("Client not assigned");
		    }
            IPCB_Contour holeContour = EdpHelper.CreateContour(client);
    		SetPCBContourGeometry(holeContour, geometry);
	    	(pcbRegion as IPCB_Region2).AddHoleContour(holeContour);
        }

        /// <summary>
        /// The curved hole is first flattened to straight segments by ConvertToLineContour, so its
        /// arcs become chords.
        /// </summary>
        private void AddPCBRegionHoleContour(IPCB_Region pcbRegion, ICMP_CurvedContourGeometry geometry)
        {
            AddPCBRegionHoleContour(pcbRegion, ConvertToLineContour(geometry));
        }

        /// <summary>
        /// The main contour is cleared before the contour count is checked, so an empty geometry
        /// leaves the region with an empty main contour. Contour 0 becomes the main outline
        /// whatever its hole flag. Later contours are added only if flagged as holes, and others
        /// are skipped.
        /// </summary>
        public void SetPCBRegionGeometryFromPoly(object argPCBRegion, ICMP_PolygonGeometry geometry)
        {
            var pcbRegion = argPCBRegion as IPCB_Region;

            IPCB_Contour mainContour = pcbRegion.GetMainContour();
            mainContour.Clear();

            int contourCount = geometry.GetContourCount();
            if (contourCount == 0)
                return;

            SetPCBContourGeometry(mainContour, geometry.GetContour(0));

            if (contourCount > 1)
            {
                for (int i = 1; i < contourCount; i++)
                {
                    // we can't add holes to the main contour directly
                    if (geometry.GetContour(i).GetIsHole())
                        AddPCBRegionHoleContour(pcbRegion, geometry.GetContour(i));
                }
            }
        }

        /// <summary>
        /// Unlike SetPCBRegionGeometryFromPoly, nothing is cleared first, so an empty geometry
        /// leaves the region unchanged. Contour 0 is written as curved shape segments. Hole
        /// contours are written as straight-line contours.
        /// </summary>
        public void SetPCBRegionGeometryFromCurvedPoly(object argPCBRegion, ICMP_CurvedPolygonGeometry geometry)
        {
            var pcbRegion = argPCBRegion as IPCB_Region;

            int shapeContourCount = geometry.GetContourCount();
            if (shapeContourCount == 0)
                return;

            SetPCBRegionGeometryFromCurvedContour(pcbRegion, geometry.GetContour(0));

            if (shapeContourCount > 1)
            {
                for (int i = 1; i < shapeContourCount; i++)
                {
                    // we can't add holes to the main contour directly
                    if (geometry.GetContour(i).GetIsHole())
                        AddPCBRegionHoleContour(pcbRegion, geometry.GetContour(i));
                }
            }
        }

        /// <summary>
        /// The shape's segment count is set before any segment is written, so every index from 0 to
        /// count-1 already exists when SetState_ShapeSegment is called.
        /// </summary>
        public void SetPCBRegionGeometryFromCurvedContour(object argPCBRegion, ICMP_CurvedContourGeometry geometry)
        {
            var shape = (argPCBRegion as IPCB_Region) as IPCB_RegionShape;

            var srcSegments = geometry.GetSegments();
            shape.SetState_ShapeSegmentCount(srcSegments.GetCount());

            for (int i = 0; i < srcSegments.GetCount(); i++)
            {
                var segm = GetPolySegment(srcSegments.Get(i));
                shape.SetState_ShapeSegment(i, segm);
            }

            // this is important to call this method to apply changes in geometry to the region's main contour as well
            shape.UpdateContourFromShape(false);
        }

        /// <summary>
        /// Only contour 0 is written, so holes and further contours in the geometry are not
        /// transferred. An empty geometry or zero segments return after the group is cleared and
        /// the pour is invalidated, which leaves the polygon emptied.
        /// </summary>
        public void SetPCBPolygonGeometry(object argPCBPolygon, ICMP_CurvedPolygonGeometry geometry)
        {
            var pcbPolygon = argPCBPolygon as IPCB_Polygon;
            // The polygon needs to be removed from group and cleared in to isn't removed as soon as it is cleared beforehand.
            EdpHelper.ClearGroup(pcbPolygon, null);
            // Instructs PCB object model to invalidate copper regions inside the contour, coppered by these polygons
            pcbPolygon.SetState_CopperPourInvalid();
            if (geometry.GetContourCount() == 0)
                return;

            var segments = geometry.GetContour(0).GetSegments();
            pcbPolygon.SetState_PointCount(segments.GetCount());
            // Reads back the count the polygon accepted, and returns when it is zero so that
            // segment 0 is never read for the closing copy.
            if (pcbPolygon.GetState_PointCount() == 0)
                return;
            for (int i = 0; i < segments.GetCount(); i++)
            {
                var segm = GetPolySegment(segments.Get(i));
                pcbPolygon.SetState_Segments(i, segm);
            }
            // migth be important to update the polygon's closure segment as well (not sure if it will make difference)
            pcbPolygon.SetState_Segments(pcbPolygon.GetState_PointCount(), pcbPolygon.GetState_Segments(0));
        }

        /// <summary>
        /// Adds one empty contour per geometry contour and fills the contour at the same index. The
        /// index only lines up if the polygon holds no contours beforehand. Closed contours lose
        /// their last point, as in SetPCBContourGeometry.
        /// </summary>
        public void SetPCBGeometricPolygonGeometry(object argPCBGeometricPolygon, ICMP_PolygonGeometry geometry)
        {
            var pcbGeometricPolygon = argPCBGeometricPolygon as IPCB_GeometricPolygon;

            var geometryContoursCount = geometry.GetContourCount();
            if (geometryContoursCount == 0)
                return;
            for (int i = 0; i < geometryContoursCount; i++) {
                pcbGeometricPolygon.AddEmptyContour();
                var pcbContour = pcbGeometricPolygon.GetState_Contour(i);
                var contourGeometry = geometry.GetContour(i);
                SetPCBContourGeometry(pcbContour, contourGeometry);
                pcbGeometricPolygon.SetState_IsHole(i, contourGeometry.GetIsHole());
            }
        }

        /// <summary>
        /// Writes the outline as polygon segments and only then rebuilds the split board regions,
        /// so the rebuild sees the new outline. A missing client or owning board throws before
        /// anything changes.
        /// </summary>
        public void SetPCBBoardOutlineGeometry(object argPCBBoardOutline, ICMP_CurvedPolygonGeometry geometry)
        {
            var pcbBoardOutline = argPCBBoardOutline as IPCB_BoardOutline;
            if (client == null) {
			    throw new ArgumentNullException("Client not assigned");
		    }

            IPCB_Board pcbBoard = pcbBoardOutline.GetState_Board();

            if (pcbBoard == null)
                throw new NullReferenceException("No owner board assigned for a primitive");

            SetPCBPolygonGeometry(pcbBoardOutline, geometry);
            pcbBoard.RebuildSplitBoardRegions(false);
        }

        /// <summary>
        /// The arc primitive's location is the board centre, and its geometry is stored relative to
        /// that centre. With the centre at (100, 50) mil and the start at (110, 50) mil, the
        /// geometry has the centre at (0, 0) and the start at (10, 0). The direction is always set
        /// to counter-clockwise. The returned value is the new arc's geometry, not the arc itself.
        /// </summary>
        public ICMP_ArcGeometry GetPCBArcGeometry(object argPCBArc)
        {
            var pcbArc = argPCBArc as IPCB_Arc;
            ICMP_Arc arc = Factory.CreateArc();
            var start = MathHelper.CoordsToPointInMil(pcbArc.GetState_StartX(), pcbArc.GetState_StartY());
            var end = MathHelper.CoordsToPointInMil(pcbArc.GetState_EndX(), pcbArc.GetState_EndY());
            var center = MathHelper.CoordsToPointInMil(pcbArc.GetState_CenterX(), pcbArc.GetState_CenterY());
            arc.SetLocation(center);
            var geometry = arc.GetGeometry();
            geometry.SetLineWidth(MathHelper.CoordToMil(pcbArc.GetState_LineWidth()));
            geometry.SetCenterPoint(MathHelper.GetZeroPoint());
            geometry.SetStartPoint(MathHelper.Subtract(start, center));
            geometry.SetEndPoint(MathHelper.Subtract(end, center));
            geometry.SetIsClockwise(false);
            return geometry;
        }

        /// <summary>
        /// Only the centre, the start and end angles and the line width are written. The centre is
        /// taken as given, with no offset added, and the start and end points are not set directly.
        /// </summary>
        public void SetPCBArcGeometry(object argPCBArc, ICMP_ArcGeometry arcGeometry)
        {
            var pcbArc = argPCBArc as IPCB_Arc;
            if (client == null) {
			    throw new ArgumentNullException("Client not assigned");
		    }
            var center = arcGeometry.GetCenterPoint();
            pcbArc.SetState_CenterX(MathHelper.MilToCoord(center.X));
            pcbArc.SetState_CenterY(MathHelper.MilToCoord(center.Y));
            // The angles are converted to degrees, as the board arc expects.
            pcbArc.SetState_StartAngle(MathHelper.ToDegrees(arcGeometry.GetStartAngle()));
            pcbArc.SetState_EndAngle(MathHelper.ToDegrees(arcGeometry.GetEndAngle()));
            pcbArc.SetState_LineWidth(MathHelper.MilToCoord(arcGeometry.GetLineWidth()));
        }
    }
}
