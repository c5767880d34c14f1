/*
 * Turns board shapes (polylines, arcs, circles and complex shapes holding them) into straight
 * BoardLine segments and answers geometric questions on those segments: whether two outlines
 * touch, cross or share an edge, and whether a point or a hole lies inside an outline. Most
 * queries first flatten their shapes through ExtractLines and then compare every pair of segments,
 * either with IsPointOnLineSegment2d and an integer tolerance or with
 * BoardCutoutExtension.Intersection. For outlines made of several regions,
 * GetContourAndExtractSplitLines finds the edge each pair of regions shares, removes those edges
 * from the regions' primitives and chains the remaining pieces end to end into one contour.
 * SimplifyContour then joins touching polylines and arcs with the same center and radius, and
 * drops vertices that are nearly collinear with their neighbours. Every method is static and keeps
 * no state between calls.
 */
using System;
using ClipperLib;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Design;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Static geometry helpers; the nested BendingInfo type only pairs a bending line with a fixed
    /// point.
    /// </summary>
    public class TopologyHelper
    {
        /// <summary>
        /// Multiplied by |walk angle| × radius in GetShapeLines to give the number of segments used
        /// to approximate an arc.
        /// </summary>
        private const double StepsByRadiusAndAngle = 1.1111111111111111e-07;
        /// <summary>
        /// Lowest segment count for an arc when high precision is requested; arcs already needing
        /// more segments keep their own count.
        /// </summary>
        private const int HighPrecisionStepsForArc = 200;

        /// <summary>
        /// Approximates one primitive by straight segments. A polyline with n points gives n-1
        /// segments, and none if it has fewer than two. An arc gives count segments and a circle
        /// gives 36. A shape of any other type, including a nested complex shape, matches no case
        /// and gives an empty list.
        /// </summary>
        private static List<BoardLine> GetShapeLines(GeometricShape fromShape, bool highPrecisionForArc)
        {
            var lines = new List<BoardLine>();

            switch (fromShape.ShapeType)
            {
                case GeometricShapeType.Polyline:
                    PolylineShape polyline = (PolylineShape)fromShape;
                    for (int i = 1; i < polyline.Points.Length; i++)
                    {
                        var line = new BoardLine(polyline.Points[i - 1], polyline.Points[i]);
                        lines.Add(line);
                    }
                    break;
                case GeometricShapeType.Arc:
                    ArcShape arc = ((ArcShape) fromShape);
                    double angle = arc.WalkAngle;
                    int steps = (int)(0.001 + Math.Abs(angle) * arc.Radius * StepsByRadiusAndAngle);
                    if (highPrecisionForArc && steps < HighPrecisionStepsForArc)
                    {
                        steps = HighPrecisionStepsForArc;
                    }
                    // Any count below 4 becomes 6, so even a short arc gets several segments; a
                    // count of exactly 4 stays 4.
                    int count = steps < 4 ? 6 : steps;
                    angle /= count;
                    lines.Add(new BoardLine(arc.StartPoint, arc.Evaluate(arc.StartAngle + angle)));
                    for (int i = 2; i < count; i++)
                    {
                        BoardPoint pt1 = arc.Evaluate(arc.StartAngle + angle * (i - 1));
                        BoardPoint pt2 = arc.Evaluate(arc.StartAngle + angle * i);
                        lines.Add(new BoardLine(pt1, pt2));
                    }
                    lines.Add(new BoardLine(arc.Evaluate(arc.StartAngle + angle * (count - 1)), arc.EndPoint));
                    break;
                case GeometricShapeType.Circle:
                    var circle = (CircleShape) fromShape;
                    int circleSteps = 36;// 36 * 10 deg
                    // Integer division, so an odd diameter such as 101 gives a radius of 50.
                    int r = circle.Diameter / 2;
                    List<BoardPoint> pts = new List<BoardPoint>();
                    for (int i = 0; i < circleSteps; i++)
                    {
                        double x = Math.Cos(2 * Math.PI * i / circleSteps) * r + circle.Center.X;
                        double y = Math.Sin(2 * Math.PI * i / circleSteps) * r + circle.Center.Y;
                        // Coordinates are truncated toward zero, so points may be up to one unit
                        // inside the true circle.
                        pts.Add(new BoardPoint((int)x, (int)y));
                    }

                    // Joins each point to the next; the closing segment after the loop links the
                    // last point back to the first.
                    for (int i = 0; i < circleSteps - 1; i++)
                    {
                        lines.Add(new BoardLine(pts[i], pts[i+1]));
                    }
                    // last point
                    lines.Add(new BoardLine(pts.Last(), pts.First()));
                    
                    break;
            }

            return lines;
        }

        /// <summary>
        /// Entry point used by every query in this class. A null shape gives an empty list. A
        /// complex shape is expanded one level, and its members' segments are appended in the order
        /// of Shapes. Any other shape is treated as a one-member complex shape.
        /// </summary>
        public static List<BoardLine> ExtractLines(GeometricShape fromShape, bool highPrecisionForArcs = false)
        {
            var lines = new List<BoardLine>();

            if (fromShape == null)
            {
                return lines;
            }

            ComplexShape complexShape;
            if (fromShape.ShapeType == GeometricShapeType.Complex)
            {
                complexShape = (ComplexShape) fromShape;
            }
            else
            {
                // The temporary wrapper only lets one loop serve both cases; it is not returned.
                complexShape = new ComplexShape { Shapes = new GeometricShape[] { fromShape } };
            }

            foreach (var shape in complexShape.Shapes)
            {
                lines.AddRange(GetShapeLines(shape, highPrecisionForArcs));
            }

            return lines;
        }

        public class BendingInfo
        {
            public BendingLine BendingLine { get; set; }
            public BoardPoint FixedPoint { get; set; }
        }

        /// <summary>
        /// Returns the first segment found that lies along the other list's segment: both of its
        /// endpoints are within epsilon of the other segment. For each pair the segment from linesA
        /// is tested first. The returned object is the one that fits inside the other, so it can be
        /// the shorter of the two. Returns null when no pair matches or either list is empty.
        /// </summary>
        public static BoardLine FindCommonLine(List<BoardLine> linesA, List<BoardLine> linesB, int epsilon)
        {
            foreach (var lineA in linesA)
            {
                foreach (var lineB in linesB)
                {
                    if (IsPointOnLineSegment2d(lineA.StartPoint, lineB, epsilon) && 
                        IsPointOnLineSegment2d(lineA.EndPoint, lineB, epsilon))
                    {
                        return lineA;
                    }

                    if (IsPointOnLineSegment2d(lineB.StartPoint, lineA, epsilon) &&
                        IsPointOnLineSegment2d(lineB.EndPoint, lineA, epsilon))
                    {
                        return lineB;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Возвращает true, если фигуры в каком-то месте граничат друг с другом
        /// </summary>
        public static bool HasCommonPoints(GeometricShape shape1, GeometricShape shape2, bool highPrecisionForArcs = false)
        {
            // Three tests, in order: a shared edge (FindCommonLine), crossings, and endpoint
            // contact. Contact counts when an endpoint of one segment lies on the other and an
            // endpoint of the other lies on the first.
            var lines1 = ExtractLines(shape1, highPrecisionForArcs);
            var lines2 = ExtractLines(shape2, highPrecisionForArcs);

            // Fixed tolerance, in board coordinate units, for the shared-edge and contact tests.
            int epsilon = 20;
            
            var commonLine = FindCommonLine(lines1, lines2, epsilon);
            if (commonLine != null)
            {
                return true;
            }

            // A single crossing segment in lines1 is not enough. A second segment of lines1 that
            // crosses anything returns true. A crossing segment also skips its own contact test
            // through continue.
            bool isOneIntersection = false;
            foreach (var line1 in lines1)
            {
                if (lines2.Any(line2 => Melnotro.Designer.Mechatronic.Contracts.BoardCutoutExtension.Intersection(line1, line2)))
                {
                    if (isOneIntersection)
                    {
                        return true;
                    }
                    isOneIntersection = true;
                    continue;
                }

                // Requires contact in both directions. For example, with tolerance 20, a segment
                // ending at (100,5) and another starting at (100,0) on the same line touch.
                foreach (var line2 in lines2)
                {
                    if (IsPointOnLineSegment2d(line1.StartPoint, line2, epsilon) ||
                        IsPointOnLineSegment2d(line1.EndPoint, line2, epsilon))
                    {
                        if (IsPointOnLineSegment2d(line2.StartPoint, line1, epsilon) ||
                            IsPointOnLineSegment2d(line2.EndPoint, line1, epsilon))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks every unordered pair of regions once (j &gt; i) and records at most one split
        /// line per pair: the first common edge FindCommonLine reports with this epsilon. Each
        /// region's segments are extracted once and cached in regionLinesMaps. A region whose shape
        /// is null is never cached, so every pair containing it is skipped.
        /// </summary>
        public static List<SplitLine> GetSplitLines(Dictionary<BoardRegion, ComplexShape> regionShapes, int epsilon)
        {
            List<SplitLine> splitLines = new List<SplitLine>();
            Dictionary<BoardRegion, List<BoardLine>> regionLinesMaps = new Dictionary<BoardRegion, List<BoardLine>>();

            List<BoardRegion> keys = regionShapes.Keys.ToList();
            for (int i = 0; i < keys.Count; i++)
            {
                for (int j = i + 1; j < keys.Count; j++)
                {
                    BoardRegion regionFirst = keys[i];
                    BoardRegion regionSecond = keys[j];

                    List<BoardLine> linesOriginSource;
                    if (!regionLinesMaps.TryGetValue(regionFirst, out linesOriginSource))
                    {
                        ComplexShape shapeOfRegion = regionShapes[regionFirst];
                        if (shapeOfRegion != null)
                        {
                            linesOriginSource = ExtractLines(shapeOfRegion);
                            regionLinesMaps.Add(regionFirst, linesOriginSource);
                        }
                    }

                    List<BoardLine> linesOriginTarget;
                    if (!regionLinesMaps.TryGetValue(regionSecond, out linesOriginTarget))
                    {
                        ComplexShape shapeOfRegion = regionShapes[regionSecond];
                        if (shapeOfRegion != null)
                        {
                            linesOriginTarget = ExtractLines(shapeOfRegion);
                            regionLinesMaps.Add(regionSecond, linesOriginTarget);
                        }
                    }

                    // When one of the regions has a null shape, its lines variable stays null
                    // after TryGetValue and the pair yields nothing.
                    if (linesOriginSource != null && linesOriginTarget != null)
                    {
                        var commonLine = FindCommonLine(linesOriginSource, linesOriginTarget, epsilon);
                        if (commonLine != null)
                        {
                            var splitLine = new SplitLine(commonLine.StartPoint, commonLine.EndPoint, null);
                            
                            BoardPoint? sharedRegionInnerPointLeft, sharedRegionInnerPointRight;

                            // Probes a point on each side of the shared edge. If the probe on the
                            // right side of the StartPoint→EndPoint direction falls inside the
                            // first region (boundary included), the first region is named right
                            // and the second left. Otherwise the names are swapped.
                            ComputeLeftRightRegionInnerPoint(splitLine, out sharedRegionInnerPointLeft, out sharedRegionInnerPointRight);
                            bool isLeftLayerFirst = sharedRegionInnerPointRight != null &&
                                                    IsPointInComplexShape(regionShapes[regionFirst],
                                                    sharedRegionInnerPointRight.Value);

                            splitLine.RightRegionName = isLeftLayerFirst ? regionFirst.Name : regionSecond.Name;
                            splitLine.LeftRegionName = isLeftLayerFirst ? regionSecond.Name : regionFirst.Name;
                            splitLines.Add(splitLine);
                        }
                    }
                }
            }

            return splitLines;
        }

        /// <summary>
        /// Flattens the complex shape into one vertex ring through ToPolyline and tests the point
        /// against it. This relies on Shapes being stored in outline order.
        /// </summary>
        public static bool IsPointInComplexShape(ComplexShape shape, BoardPoint checkPoint, bool highPrecisionForArcs = false)
        {
            return IsPointInShape(ToPolyline(shape, highPrecisionForArcs), checkPoint);
        }

        public static bool IsPointInShape(PolylineShape shape, BoardPoint checkPoint)
        {
            List<IntPoint> points = shape.Points.Select(p => new IntPoint(p.X, p.Y)).ToList();
            // Clipper's PointInPolygon returns 0 outside, 1 inside and -1 on the boundary, so a
            // point on the edge counts as inside.
            return Clipper.PointInPolygon(new IntPoint(checkPoint.X, checkPoint.Y), points) != 0;
        }

        /// <summary>
        /// True as soon as one point is inside or on the outline. An empty array gives false.
        /// </summary>
        public static bool IsAnyPointInComplexShape(ComplexShape shape, BoardPoint[] points, bool highPrecisionForArcs = false)
        {
            return points.Any(x => IsPointInComplexShape(shape, x, highPrecisionForArcs));
        }

        /// <summary>
        /// Returns true if two shapes intersect each other
        /// </summary>
        public static bool HasIntersections(GeometricShape shape1, GeometricShape shape2, bool highPrecisionForArcs = false)
        {
            // Tests only for segment crossings with BoardCutoutExtension.Intersection; unlike
            // HasCommonPoints it applies no contact tolerance. Every pair is checked, so the cost
            // grows with the product of both segment counts.
            var lines1 = ExtractLines(shape1, highPrecisionForArcs);
            var lines2 = ExtractLines(shape2, highPrecisionForArcs);

            foreach (var line1 in lines1)
            {
                if (lines2.Any(line2 => Melnotro.Designer.Mechatronic.Contracts.BoardCutoutExtension.Intersection(line1, line2)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same crossing test, with ready-made segments on one side; the shape is flattened once,
        /// before the loop.
        /// </summary>
        public static bool HasIntersections(IEnumerable<BoardLine> linesSet, GeometricShape shape, bool highPrecisionForArcs = false)
        {
            var shapeLines = ExtractLines(shape, highPrecisionForArcs);
            foreach (var line in linesSet)
            {
                if (shapeLines.Any(lineOfShape => Melnotro.Designer.Mechatronic.Contracts.BoardCutoutExtension.Intersection(line, lineOfShape)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Flattens the shape and delegates to the list overload below.
        /// </summary>
        public static bool HasIntersections(BoardLine line, GeometricShape shape, bool highPrecisionForArcs = false)
        {
            var shapeLines = ExtractLines(shape, highPrecisionForArcs);
            return HasIntersections(line, shapeLines);
        }

        /// <summary>
        /// True if the line crosses any of the given segments; an empty list gives false.
        /// </summary>
        public static bool HasIntersections(BoardLine line, List<BoardLine> shapeLines)
        {
            if (shapeLines.Any(shapeLine2 => Melnotro.Designer.Mechatronic.Contracts.BoardCutoutExtension.Intersection(line, shapeLine2)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends each segment's start and end, so each vertex shared by consecutive segments
        /// appears twice in a row. The ring is left open; Clipper's point test treats the last
        /// point as joined to the first.
        /// </summary>
        public static PolylineShape ToPolyline(ComplexShape complexShape, bool highPrecisionForArcs = false)
        {
            var outlinePointsSource = new List<BoardPoint>();
            var lines = ExtractLines(complexShape, highPrecisionForArcs);
            foreach (var line in lines)
            {
                outlinePointsSource.Add(line.StartPoint);
                outlinePointsSource.Add(line.EndPoint);
            }
            return new PolylineShape
            {
                Points = outlinePointsSource.ToArray()
            };
        }

        /// <summary>
        /// Places the hole's shape in board coordinates, takes its outline points from the geometry
        /// service, and reports whether any of them lies inside or on the given outline.
        /// High-precision arcs are used for this test.
        /// </summary>
        public static bool IsBoardHoleInShape(ComplexShape complexShape, BoardHole hole, IBoardGeometryService boardGeometryService)
        {
            var holeGeometricShape = boardGeometryService.GetHoleShape(hole); 
            
            // Align it using board relation info
            holeGeometricShape.Translate(hole.Location.X, hole.Location.Y);
            // The shape is moved first and then rotated about hole.Location. After the move that
            // location is where the shape's own origin sits, so the rotation turns the hole in
            // place.
            holeGeometricShape.Rotate(hole.Location, hole.Rotation);
            GeometricShape[] holeShapes = holeGeometricShape is ComplexShape
                ? ((ComplexShape)holeGeometricShape).Shapes
                : new[] { holeGeometricShape };
            // A complex hole shape is passed as its member shapes; any other shape is passed as a
            // one-element array.
            BoardPoint[] holeOutlinePoints = boardGeometryService.GetShapeOutlinePoints(holeShapes).ToArray();
            return IsAnyPointInComplexShape(complexShape, holeOutlinePoints, true);
        }

        /// <summary>
        /// Builds two probe points 5000 units from the midpoint of the line, one on each side,
        /// along its perpendicular. For example, with start (0,0) and end (1000,0): the midpoint is
        /// (500,0), the perpendicular (-dy, dx) normalised and scaled is (0, 5000), left is
        /// (500,5000), and right is about (500,-5000). Both out values are always set.
        /// </summary>
        public static void ComputeLeftRightRegionInnerPoint(BoardLine splitLine, out BoardPoint? leftRegionInnerPoint, out BoardPoint? rightRegionInnerPoint)
        {
            double distRegionInnerPointAndLineMin = 5000;
            BoardPoint p1 = splitLine.StartPoint, p2 = splitLine.EndPoint;
            // Rounds half up: start (0,0) and end (3,1) give midpoint (2,1).
            BoardPoint midPoint = new BoardPoint((int)((p1.X + p2.X) / 2.0 + 0.5), (int)((p1.Y + p2.Y) / 2.0 + 0.5));
            // (-dy, dx) is the direction vector turned a quarter turn counterclockwise, with y
            // pointing up.
            double k1 = -(p2.Y - p1.Y), k2 = p2.X - p1.X;
            double distTmp = Math.Sqrt(k1 * k1 + k2 * k2);
            k1 = Math.Round((k1 / distTmp) * distRegionInnerPointAndLineMin);
            k2 = Math.Round((k2 / distTmp) * distRegionInnerPointAndLineMin);
            // The components are already whole numbers; for a negative one such as -5000,
            // (int)(-4999.5) truncates toward zero to -4999, so left and right offsets can differ
            // by one unit.
            leftRegionInnerPoint = new BoardPoint(midPoint.X + (int)(k1 + 0.5), midPoint.Y + (int)(k2 + 0.5));
            rightRegionInnerPoint = new BoardPoint(midPoint.X - (int)(k1 + 0.5), midPoint.Y - (int)(k2 + 0.5));
        }

        /// <summary>
        /// Gathers every region's primitives into one flat list without the shared edges. Only
        /// split lines that name the region on one side are applied to it, and each one filters the
        /// output of the previous one. A null region shape or a null Shapes array contributes
        /// nothing.
        /// </summary>
        private static List<GeometricShape> ExtractPrimitivesExcludingSplitLines(Dictionary<BoardRegion, ComplexShape> regionShapes, List<SplitLine> splitLines, int epsilon)
        {
            var shapes = new List<GeometricShape>();

            foreach (var regionShape in regionShapes)
            {
                var primitives = 
                    regionShape.Value?.Shapes?
                    .ToList() ?? new List<GeometricShape>();
                foreach (var splitLine in splitLines)
                {
                    // Regions are matched to split lines by Name, so two regions with the same
                    // name share each other's split lines.
                    if (regionShape.Key.Name == splitLine.LeftRegionName ||
                        regionShape.Key.Name == splitLine.RightRegionName)
                    {
                        var primitivesExludedSplitLine = new List<GeometricShape>();

                        foreach (var prm in primitives)
                        {
                            var shapesExcludedSplitLine = ExcludeSplitLineFromShape(prm, splitLine, epsilon); 
                            if (shapesExcludedSplitLine.Any())
                            {
                                primitivesExludedSplitLine.AddRange(shapesExcludedSplitLine);
                            }
                        }

                        primitives = primitivesExludedSplitLine;
                    }
                        
                }
                shapes.AddRange(primitives);

            }

            return shapes;
        }

        /// <summary>
        /// Drops the part of a primitive that runs along the split line, in either direction within
        /// epsilon. Shapes that are not polylines, and polylines with fewer than two points, are
        /// returned unchanged. An empty result means the whole primitive was the split edge.
        /// </summary>
        private static List<GeometricShape> ExcludeSplitLineFromShape(GeometricShape shape, SplitLine splitLine, int epsilon)
        {
            if (!(shape is PolylineShape polylineShape))
            {
                //it's an arc, returning it
                return new List<GeometricShape> { shape };
            }
            // A two-point polyline is a single segment: either it is the split edge and is
            // dropped, or it is kept as it is.
            if (polylineShape.Points.Length == 2)
            {
                var shapeStartPoint = polylineShape.GetStartPoint();
                var shapeEndPoint = polylineShape.GetEndPoint();
                if (MathUtilities.AreClose(shapeStartPoint, splitLine.StartPoint, epsilon) &&
                    MathUtilities.AreClose(shapeEndPoint, splitLine.EndPoint, epsilon) ||
                    MathUtilities.AreClose(shapeEndPoint, splitLine.StartPoint, epsilon) &&
                    MathUtilities.AreClose(shapeStartPoint, splitLine.EndPoint, epsilon))
                {
                    return new List<GeometricShape>();
                }
                return new List<GeometricShape>() { polylineShape };
            }
            // A longer polyline is cut into runs at each matching segment. For example, points
            // A,B,C,D with B–C matching the split line give the two polylines [A,B] and [C,D].
            if (polylineShape.Points.Length > 2)
            {
                var shapes = new List<GeometricShape>();

                List<BoardPoint> shapePoints = new List<BoardPoint>();
                for (int i = 0; i < polylineShape.Points.Length - 1; i++)
                {
                    BoardPoint pt1 = polylineShape.Points[i];
                    BoardPoint pt2 = polylineShape.Points[i+1];

                    if (MathUtilities.AreClose(pt1, splitLine.StartPoint, epsilon) &&
                        MathUtilities.AreClose(pt2, splitLine.EndPoint, epsilon) ||
                        MathUtilities.AreClose(pt1, splitLine.EndPoint, epsilon) &&
                        MathUtilities.AreClose(pt2, splitLine.StartPoint, epsilon))
                    {
                        // A run with fewer than two points is not a segment; it is not emitted and
                        // the list is not cleared.
                        if (shapePoints.Count >= 2)
                        {
                            shapes.Add(new PolylineShape()
                            {
                                Points = shapePoints.ToArray()
                            });
                            shapePoints.Clear();
                        }

                    }
                    else
                    {
                        // Only the previous vertex is compared; the end of one segment is the start
                        // of the next.
                        if (shapePoints.Count == 0 || !shapePoints.Last().Equals(pt1))
                        {
                            shapePoints.Add(pt1);
                        }
                        if (!shapePoints.Last().Equals(pt2))
                        {
                            shapePoints.Add(pt2);
                        }
                    }
                }
                // Emits the run left over after the last matching segment, again only if it has at
                // least two points.
                if (shapePoints.Count >= 2)
                {
                    shapes.Add(new PolylineShape()
                    {
                        Points = shapePoints.ToArray()
                    });
                }
                return shapes;
            }
            return new List<GeometricShape>() { shape };

        }

        /// <summary>
        /// The order matters. The split lines are computed first, from the full region outlines.
        /// Then they are removed from each region's primitives. Only then are the remaining
        /// primitives chained into a single ordered contour. The split lines go back to the caller
        /// through the out parameter.
        /// </summary>
        public static List<GeometricShape> GetContourAndExtractSplitLines(Dictionary<BoardRegion, ComplexShape> regionShapes, int epsilon, out List<SplitLine> splitLines)
        {
            splitLines = GetSplitLines(regionShapes, epsilon);
            return OrderContourPrimitives(ExtractPrimitivesExcludingSplitLines(regionShapes, splitLines, epsilon), epsilon);
        }

        /// <summary>
        /// Greedy chaining. It starts from the first primitive and repeatedly appends a remaining
        /// primitive with an end within epsilon of the current end. It stops when the chain's end
        /// comes back near its start, or when nothing connects. Primitives that never connect are
        /// left out of the result.
        /// </summary>
        private static List<GeometricShape> OrderContourPrimitives(List<GeometricShape> unorderedShapes, int epsilon)
        {
            if (!unorderedShapes.Any())
            { return new List<GeometricShape>(); }

            var orderedShapes = new List<GeometricShape>();

            // Works on clones because Reverse changes the primitive; the caller's shapes keep
            // their orientation.
            var primitives = unorderedShapes.Select(s => s.Clone()).ToList();
            var firstPrimitive = primitives.First();
            orderedShapes.Add(firstPrimitive);

            var startPoint = firstPrimitive.GetStartPoint();
            var endPoint = firstPrimitive.GetEndPoint();

            primitives.Remove(firstPrimitive);
            GeometricShape nextPrimitive = firstPrimitive;
            // startPoint stays fixed at the first primitive's start. If that primitive is already
            // closed on its own, such as a full circle, the loop does not run.
            while (nextPrimitive != null && !MathUtilities.AreClose(startPoint, endPoint, epsilon))
            {
                nextPrimitive = FindNextShapeByPoint(primitives, endPoint, epsilon);
                if (nextPrimitive != null)
                {
                    // A primitive that connects by its end point is flipped, so its start follows
                    // the chain and its end becomes the new end.
                    if (endPoint.IsCloseTo(nextPrimitive.GetEndPoint(), epsilon))
                    {
                        nextPrimitive.Reverse();
                    }
                    orderedShapes.Add(nextPrimitive);
                    endPoint = nextPrimitive.GetEndPoint();
                    primitives.Remove(nextPrimitive);
                }
            }

            return orderedShapes;
        }

        /// <summary>
        /// Returns the first shape, in enumeration order, whose start or end is within epsilon of
        /// the point, or null if none is.
        /// </summary>
        private static GeometricShape FindNextShapeByPoint(IEnumerable<GeometricShape> shapes, BoardPoint point, int epsilon)
        {
            foreach (var shape in shapes)
            {
                if (MathUtilities.AreClose(point, shape.GetStartPoint(), epsilon) ||
                    MathUtilities.AreClose(point, shape.GetEndPoint(), epsilon))
                {
                    return shape;
                }
            }
            return null;
        }

        /// <summary>
        /// Null stays null, and a contour with null Shapes becomes an empty complex shape.
        /// Otherwise a new complex shape holds the simplified members; the input is not changed.
        /// </summary>
        public static ComplexShape SimplifyContour(ComplexShape contour, int epsilon = 100)
        {
            if (contour == null)
            {
                return null;
            }

            if (contour.Shapes == null)
            {
                return new ComplexShape();
            }

            return new ComplexShape { Shapes = SimplifyContour(contour.Shapes, epsilon).ToArray() };
        }

        /// <summary>
        /// Walks the shapes in order and keeps a running currentShape. When the next shape merges
        /// into it, the merged shape replaces it; otherwise currentShape is emitted and the next
        /// shape takes its place. The contour is enumerated more than once, so it should be a
        /// repeatable sequence.
        /// </summary>
        public static IEnumerable<GeometricShape> SimplifyContour(IEnumerable<GeometricShape> contour, int epsilon)
        {
            var newContour = new List<GeometricShape>();
            GeometricShape currentShape = null;
            GeometricShape nextShape = null;
            foreach (var contourShape in contour)
            {
                if (currentShape == null)
                {
                    //first shape in the sequence
                    currentShape = contourShape;
                    continue;
                }

                nextShape = contourShape;
                // Null entries are skipped. A null first entry also leaves currentShape null, so
                // the next non-null shape takes its place.
                if (nextShape == null)
                {
                    continue;
                }

                var mergedResult = TryMergeGeometricShapes(currentShape, nextShape, epsilon);
                // TryMergeGeometricShapes returns one or two shapes on every path in this class,
                // so the default branch only guards against any other count.
                switch (mergedResult.Count)
                {
                    case 1:
                        currentShape = mergedResult.First();
                        break;
                    case 2:
                        newContour.Add(mergedResult.First());
                        currentShape = mergedResult.ElementAt(1);
                        break;
                    default:
                        throw new ArgumentException("Unexpected result of calling TryMergeGeometricShapes method");
                }
            }

            if (currentShape == null)
            {
                return newContour;
            }

            // Wrap-around step: the last running shape is tried against the first emitted one. On
            // success the merged shape replaces that first one but is added at the end, so the
            // output starts from a different shape.
            if (newContour.Any())
            {
                nextShape = newContour.First();
                var newMergedResult = TryMergeGeometricShapes(currentShape, nextShape, epsilon);
                if (newMergedResult.Count == 1)
                {
                    //we are able to merge shapes - remove the first one and replace it by a merged one
                    newContour.RemoveAt(0);
                }
                newContour.Add(newMergedResult.First());
            }
            else if (currentShape == contour.Last())
            {
                //it's possible only if newContour is empty and only one element was added to it
                //simplify polyline shape
                if (currentShape is PolylineShape contourLastShape)
                {
                    currentShape = SimplifyPolylineShape(contourLastShape, epsilon);
                }
                // Reached when the contour holds a single non-null shape, which is compared by
                // reference with contour.Last(). Merged shapes are new objects, so a contour that
                // merged into one shape goes to the else branch and is added without this final
                // polyline pass.
                newContour.Add(currentShape);
            }
            else
            {
                newContour.Add(currentShape);
            }

            return newContour;
        }

        /// <summary>
        /// Merges only when the first shape's end is within epsilon of the second's start. Two
        /// polylines become one simplified polyline. A polyline next to another kind of shape is
        /// simplified but not joined. Two arcs join only if their centers and radii match within
        /// epsilon. Every other pair comes back as the same two shapes.
        /// </summary>
        private static List<GeometricShape> TryMergeGeometricShapes(GeometricShape firstShape, GeometricShape secondShape, int epsilon)
        {
            if (!MathUtilities.AreClose(firstShape.GetEndPoint(), secondShape.GetStartPoint(), epsilon))
            {
                return new List<GeometricShape> { firstShape, secondShape };
            }

            if (firstShape is PolylineShape firstPolylineShape)
            {
                if (secondShape is PolylineShape secondPolylineShape)
                {
                    // Skip(1) drops the second polyline's start so the joining vertex is not
                    // repeated.
                    var mergedPolyline = new PolylineShape
                    {
                        Points = firstPolylineShape.Points.Concat(secondPolylineShape.Points.Skip(1)).ToArray()
                    };
                    return new List<GeometricShape> { SimplifyPolylineShape(mergedPolyline, epsilon) };
                }
            }

            if (firstShape is PolylineShape polylineFirstShape)
            {
                return new List<GeometricShape>
                {
                    SimplifyPolylineShape(polylineFirstShape, epsilon), 
                    secondShape
                };
            }

            if (secondShape is PolylineShape polylineSecondShape)
            {
                return new List<GeometricShape>
                {
                    firstShape, 
                    SimplifyPolylineShape(polylineSecondShape, epsilon)
                };
            }

            // Two arcs with a shared center and radius become one arc from the first arc's start
            // to the second arc's end. The turning direction comes from the first arc, and
            // ArcUtils decides whether the joined sweep is the large arc.
            if (firstShape is ArcShape firstArcShape && secondShape is ArcShape secondArcShape)
            {
                //fix arcs
                if (!firstArcShape.Center.IsCloseTo(secondArcShape.Center, epsilon) ||
                    !MathUtilities.AreClose(firstArcShape.Radius, secondArcShape.Radius, epsilon))
                {
                    return new List<GeometricShape> { firstArcShape, secondArcShape };
                }

                // Are large arcs
                var isLargeArc = ArcUtils.GetIsLargeArc(firstArcShape.StartPoint, secondArcShape.EndPoint, firstArcShape.Center, firstArcShape.Clockwise);
                var newArcShape = new DoubleArc(firstArcShape.StartPoint, secondArcShape.EndPoint, (double)firstArcShape.Radius,
                        isLargeArc, firstArcShape.Clockwise).ToArcShape();

                return new List<GeometricShape> {newArcShape};
            }

            return new List<GeometricShape> { firstShape, secondShape };
        }

        /// <summary>
        /// Removes each vertex that lies within epsilon of the chord between its two original
        /// neighbours. Removals are decided against the original list, so a neighbour already
        /// marked for removal still serves as a chord end. At least two points are always kept.
        /// Example, epsilon 100: (0,0),(50,1),(100,0) becomes (0,0),(100,0).
        /// </summary>
        private static PolylineShape SimplifyPolylineShape(PolylineShape polyline, int epsilon)
        {
            if (polyline.Points.Length < 3)
            {
                // it's not a polyline shape - it contains only two points (start and end) - it's not a polyline
                return new PolylineShape {Points = polyline.Points.ToArray()};
            }

            var points = polyline.Points.ToList();

            // A polyline whose ends are within epsilon is treated as a closed ring. Its closing
            // point is dropped here and added again after simplification.
            var isClosedPolygon = MathUtilities.AreClose(points.First(), points.Last(), epsilon);
            if (isClosedPolygon)
            {
                //exclude last duplicated point
                points.Remove(points.Last());
            }

            // An open polyline checks only interior vertices, so its endpoints are never removed.
            // A closed ring wraps around with modulo, so any vertex, the start included, can be
            // removed.
            var pointsCount = isClosedPolygon ? points.Count : points.Count - 2;
            var pointsToRemove = new List<BoardPoint> ();

            for (int i = 0; i < pointsCount; i++)
            {
                if (points.Count - pointsToRemove.Count <= 2)
                {
                    //2 points are the minimum for polyline shape
                    break;
                }
                int secondIndex = (i + 1) % points.Count;
                int thirdIndex = (i + 2) % points.Count;

                var pt1 = points[i];
                var pt2 = points[secondIndex];
                var pt3 = points[thirdIndex];

                if (IsPointOnLineSegment2d(pt2, new BoardLine(pt1, pt3), epsilon))
                {
                    pointsToRemove.Add(pt2);
                }
            }

            // Except removes every point equal to one marked for removal, and it also collapses
            // any repeated points that remain, since it returns distinct elements.
            var newPoints = 
                points.
                ToList().
                Except(pointsToRemove).
                ToList();

            if (isClosedPolygon)
            {
                var firstPoint = newPoints.First();
                // The ring is closed with a new copy of the first point's X and Y, using 0 for the
                // third constructor argument.
                var lastPoint = new BoardPoint(firstPoint.X, firstPoint.Y, 0);
                newPoints.Add(lastPoint);
            }

            return new PolylineShape
            {
                Points = newPoints.ToArray()
            };
        }

        /// <summary>
        /// A point within epsilon of either endpoint on both axes always counts. Otherwise it must
        /// lie inside the segment's bounding box grown by epsilon and within epsilon of the line.
        /// Example, segment (0,0)–(100,0) with epsilon 20: (120,5) passes the endpoint test, but
        /// (130,0) fails the box test.
        /// </summary>
        public static bool IsPointOnLineSegment2d(BoardPoint pt, BoardLine line, int epsilon)
        {
            if (Math.Abs(pt.X - line.StartPoint.X) <= epsilon && Math.Abs(pt.Y - line.StartPoint.Y) <= epsilon ||
                Math.Abs(pt.X - line.EndPoint.X) <= epsilon && Math.Abs(pt.Y - line.EndPoint.Y) <= epsilon)
            {
                return true;
            }

            int minX = line.StartPoint.X;
            int minY = line.StartPoint.Y;
            int maxX = line.EndPoint.X;
            int maxY = line.EndPoint.Y;
            if (minX > maxX)
            {
                MathUtilities.Swap(ref minX, ref maxX);
            }
            if (minY > maxY)
            {
                MathUtilities.Swap(ref minY, ref maxY);
            }

            // Growing the box lets nearly vertical or horizontal segments, whose box is almost
            // flat, still accept points within tolerance.
            minX -= epsilon;
            minY -= epsilon;
            maxX += epsilon;
            maxY += epsilon;
            return pt.X >= minX && pt.X <= maxX && 
                   pt.Y >= minY && pt.Y <= maxY && 
                   IsPointOnLine2d(pt, line, epsilon);
        }

        /// <summary>
        /// The tolerance is inclusive: a distance equal to epsilon counts as on the line.
        /// </summary>
        public static bool IsPointOnLine2d(BoardPoint point, BoardLine line, int epsilon)
        {
            var distance = GeometryUtilities.GetDistanceBetweenPointAndLine(point, line);
            return distance <= epsilon;
        }
        

        /// <summary>
        /// Flattens nested complex shapes recursively and breaks every polyline into two-point
        /// polylines, one per segment. Other shape types are passed through as they are.
        /// </summary>
        public static List<GeometricShape> SplitShapeToPrimitives(IEnumerable<GeometricShape> sourceShapes)
        {
            var result = new List<GeometricShape>();
            foreach (var shape in sourceShapes)
            {
                switch(shape.ShapeType)
                {
                    case GeometricShapeType.Complex:
                        result.AddRange(SplitShapeToPrimitives((shape as ComplexShape).Shapes));
                        break;
                    case GeometricShapeType.Polyline:
                        PolylineShape polyline = (shape as PolylineShape);
                        for (int i = 1; i < polyline.Points.Length; i++)
                        {
                            PolylineShape polylineShape = new PolylineShape();
                            polylineShape.Points = new BoardPoint[] { polyline.Points[i - 1], polyline.Points[i] };
                            result.Add(polylineShape);
                        }
                        break;
                    default:
                        result.Add(shape);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Scores each polyline by the summed distances between its endpoints and the split line's
        /// endpoints, using the better of the two orientations. For example, (0,0)–(100,0) against
        /// split (100,0)–(0,3) scores 3 reversed against about 200 direct. Shapes that are not
        /// polylines are ignored. On a tie the earlier shape wins, and with no polylines the result
        /// is null.
        /// </summary>
        public static GeometricShape FindNeareshShape(IEnumerable<GeometricShape> shapes, SplitLine splitLine)
        {
            double minDistance = double.MaxValue;
            GeometricShape neareshShape = null;
            foreach (var shape in shapes)
            {
                if (GeometricShapeType.Polyline != shape.ShapeType)
                {
                    continue;
                }
                double dirtiness11 = shape.GetStartPoint().X - splitLine.StartPoint.X;
                double dirtiness12 = shape.GetStartPoint().Y - splitLine.StartPoint.Y;
                double dirtiness21 = shape.GetEndPoint().X - splitLine.EndPoint.X;
                double dirtiness22 = shape.GetEndPoint().Y - splitLine.EndPoint.Y;
                double distanceTmp1 = Math.Sqrt(dirtiness11 * dirtiness11 + dirtiness12 * dirtiness12) + Math.Sqrt(dirtiness21 * dirtiness21 + dirtiness22 * dirtiness22);
                double dirtiness31 = shape.GetStartPoint().X - splitLine.EndPoint.X;
                double dirtiness32 = shape.GetStartPoint().Y - splitLine.EndPoint.Y;
                double dirtiness41 = shape.GetEndPoint().X - splitLine.StartPoint.X;
                double dirtiness42 = shape.GetEndPoint().Y - splitLine.StartPoint.Y;
                double distanceTmp2 = Math.Sqrt(dirtiness31 * dirtiness31 + dirtiness32 * dirtiness32) + Math.Sqrt(dirtiness41 * dirtiness41 + dirtiness42 * dirtiness42);
                double distanceTmp = Math.Min(distanceTmp1, distanceTmp2);
                if (minDistance > distanceTmp)
                {
                    minDistance = distanceTmp;
                    neareshShape = shape;
                }
            }
            return neareshShape;
        }

        /// <summary>
        /// Breaks the shape into primitives and drops every two-point segment whose ends match some
        /// split line's ends within the tolerance, in either direction. Everything else is returned
        /// in primitive order.
        /// </summary>
        public static List<GeometricShape> RemoveSplitlinesFromShape(GeometricShape sourceShape, List<SplitLine> splitLines, int splitLinesAlignmentEpsilon)
        {
            var shapes = new List<GeometricShape>();

            var sourceShapes = new List<GeometricShape> { };
            sourceShapes.Add(sourceShape);
            
            var shapesTmp = SplitShapeToPrimitives(sourceShapes);
            foreach (var shape in shapesTmp)
            {
                // Не полилиния, не разрезать
                if (GeometricShapeType.Polyline != shape.ShapeType)
                {
                    shapes.Add(shape);
                    continue;
                }
                // Разрезать полилинию, задействованную в расщепленьи сегмента
                PolylineShape polylineShape = shape as PolylineShape;
                // After SplitShapeToPrimitives every polyline has exactly two points, so indexes 0
                // and 1 are its ends.
                BoardPoint ptStart = polylineShape.Points[0];
                BoardPoint ptEnd = polylineShape.Points[1];
                bool bPolylineShoulddRemove = false;
                foreach (var splitLine in splitLines)
                {
                    if (ptStart.IsCloseTo(splitLine.StartPoint, splitLinesAlignmentEpsilon) && ptEnd.IsCloseTo(splitLine.EndPoint, splitLinesAlignmentEpsilon))
                    {
                        bPolylineShoulddRemove = true;
                        break;
                    }
                    else if (ptStart.IsCloseTo(splitLine.EndPoint, splitLinesAlignmentEpsilon) && ptEnd.IsCloseTo(splitLine.StartPoint, splitLinesAlignmentEpsilon))
                    {
                        bPolylineShoulddRemove = true;
                        break;
                    }
                }
                if (!bPolylineShoulddRemove)
                {
                    shapes.Add(shape);
                }
            }
            return shapes;
        }

        /// <summary>
        /// Returns the sign of the cross product (p2−p1)×(p3−p1): 1 for a left turn with y pointing
        /// up, -1 for a right turn, and 0 for collinear points. Example: (0,0),(1,0),(0,1) gives
        /// 1·1 − 0·0 = 1, so the result is 1.
        /// </summary>
        public static int GetDirectionByThreePoints(Point p1, Point p2, Point p3)
        {
            double epsilon = 0.0;
            double value = (p2.X - p1.X) * (p3.Y - p1.Y) - (p3.X - p1.X) * (p2.Y - p1.Y);
            // The comparison is exact on doubles, so 0 is returned only for exactly collinear
            // points.
            if (value == epsilon) { return 0; }
            else if (value > epsilon) { return 1; }
            else { return -1; }
        }
    }
}
