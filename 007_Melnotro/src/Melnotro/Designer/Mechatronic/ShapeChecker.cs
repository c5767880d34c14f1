/*
 * Repairs and validates board contour geometry: it drops polyline points, arcs and B-spline
 * control points that sit too close together, and checks that the pieces of composite shapes join
 * end to start. MakeValidContour picks a path by shape type. Polylines must already be closed
 * before ValidPolyline runs in closed mode; composites have each child checked with ValidateShape
 * in open mode, and each junction is then compared and optionally snapped. The static thresholds
 * and the fixing-mode switch are process-wide settings read by every call. GetShapeDeltaShifting
 * separately works out whether two composites differ only by a translation.
 */
namespace Melnotro.Designer.Mechatronic
{
    #region using
    using Melnotro.Designer.Mechatronic.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #endregion

    public class ShapeChecker
    {
        /// <summary>
        /// A segment must be strictly longer than this to survive in ValidPolyline and in
        /// CheckStartEndDistance for non-arc shapes.
        /// </summary>
        private const int DefaultMinStartEndDistance = 300;
        private const int DefaultCheckConnectionEpsilon = 100;
        private const bool DefaultSegmentsConnectionFixingMode = false;

        /// <summary>
        /// These settable statics are shared by all callers, so changing one affects every later
        /// validation.
        /// </summary>
        public static int MinStartEndDistance { get; set; } = DefaultMinStartEndDistance;
        public static int MinArcStartEndDistance { get; set; } = 300;
        /// <summary>
        /// Per-axis tolerance: a junction counts as connected only if both the X gap and the Y gap
        /// are strictly below this value.
        /// </summary>
        public static int CheckConnectionEpsilon { get; set; } = DefaultCheckConnectionEpsilon;

        /// <summary>
        /// Whether the end points of neighbouring segments that do not meet are moved together
        /// </summary>
        public static bool SegmentsConnectionFixingMode { get; set; } = false;

        /// <summary>
        /// Only the polyline and composite branches can report a repair; the arc, B-spline and
        /// elliptical branches return the input shape unchanged. The polyline and composite
        /// branches can return null when nothing valid remains.
        /// </summary>
        public static GeometricShape MakeValidContour(GeometricShape source, out bool isContourRepaired)
        {
            isContourRepaired = false;

            switch (source.ShapeType)
            {
                case GeometricShapeType.Arc:
                    return OneClosedArc(source as ArcShape);
                case GeometricShapeType.BSpline:
                    return OneClosedBSpline(source as BSplineShape);
                case GeometricShapeType.Polyline:
                    return OneClosedPolyline(source as PolylineShape, out isContourRepaired);
                case GeometricShapeType.Complex:
                    return OneClosedComplex(source as ComplexShape, out isContourRepaired);

                case GeometricShapeType.ARCELLIEPSE:
                    return source;
                case GeometricShapeType.ELLIPTICALARC:
                    return source;
                case GeometricShapeType.ELLIPTICALARCELLIPSE:
                    return OneClosedEllipticalArc(source as EllipticalArcShape);
                default:
                    return source;
            }
        }

        /// <summary>
        /// The list of dropped microsegments is created here and discarded, so closed-polyline
        /// callers only get the repaired shape and the flag.
        /// </summary>
        private static PolylineShape OneClosedPolyline(PolylineShape polyline, out bool isContourRepaired)
        {
            isContourRepaired = false;
            // Points.Length -  too few
            if (polyline.Points.Length < 4)
            {
                // A closed polyline stores its first point again at the end, so fewer than four
                // points cannot enclose an area.
                return null;
            }

            var startPoint = polyline.GetStartPoint();
            var endPoint = polyline.GetEndPoint();

            // not closed polyline 
            if (startPoint.X != endPoint.X || startPoint.Y != endPoint.Y)
            {
                // Closure is tested by exact coordinate equality; no tolerance is applied here.
                return null;
            }
            return ValidPolyline(polyline, true, new List<PolylineShape>(), out isContourRepaired);
        }

        /// <summary>
        /// Walks the points, keeping each one that lies farther than MinStartEndDistance from the
        /// last kept point. Too-close points are dropped, and each drop is logged in
        /// microsegmentPoints. Example with limit 300 on an open line
        /// (0,0),(1000,0),(1100,0),(2000,0): (1000,0) is kept, (1100,0) is only 100 away and is
        /// dropped, then (2000,0) is measured from (1000,0) and kept, giving three points and a
        /// repaired flag.
        /// </summary>
        public static PolylineShape ValidPolyline(PolylineShape polyline, bool closed, List<PolylineShape> microsegmentPoints, out bool isPolylineRepaired)
        {
            isPolylineRepaired = false;
            // Fewer than two points cannot form a segment, so the polyline is rejected and counted
            // as repaired.
            if (polyline.Points.Length < 2)
            {
                isPolylineRepaired = true;
                return null;
            }

            var points = new List<BoardPoint>() { polyline.Points[0] };
            var lastIndex = polyline.Points.Length - 1;

            // i indexes the source points and j the last entry of points. j moves only when a
            // point is kept, so points[j] is always the anchor that the next source point is
            // measured from.
            for (int i = 0, j = 0; i < lastIndex; i++)
            {
                var nextI = i + 1;

                if (CheckEdgeLength(points[j], polyline.Points[nextI], MinStartEndDistance))
                {
                    points.Add(polyline.Points[nextI]);
                    j++;
                    continue;
                }

                // The first-edge case is tested before the last-edge case, so a two-edge polyline
                // whose first edge is short takes this branch even when it is also at the end.
                if (j == 0)
                {
                    FixFirstEdge(i, j, polyline.Points, points);
                }
                else if (nextI == lastIndex)
                {
                    // In closed mode the final point duplicates the start, so the fix must move
                    // both ends together to keep the contour closed.
                    if (closed)
                    {
                        FixLastEdgeClosed(i, j, polyline.Points, points);
                    }
                    else
                    {
                        FixLastEdge(i, j, polyline.Points, points);
                    }
                }
                else
                {
                    FixEdge(i, j, polyline.Points, points);
                }

                // The microsegment is recorded after the fix step, so its first point is points[j]
                // as that step left it; after a last-edge fix this can be the replaced point.
                isPolylineRepaired = true;
                microsegmentPoints.Add(new PolylineShape { Points = new List<BoardPoint>() { points[j], polyline.Points[nextI] }.ToArray() });
            }

            return new PolylineShape
            {
                Points = points.ToArray(),
            };
        }

        /// <summary>
        /// The arc's chord, not its curved length, is compared with MinArcStartEndDistance. A
        /// too-short arc is dropped entirely and its chord is logged.
        /// </summary>
        public static ArcShape ValidArc(ArcShape arc, List<PolylineShape> microsegmentPoints, out bool isPolylineRepaired)
        {
            isPolylineRepaired = false;

            if (!CheckEdgeLength(arc.StartPoint, arc.EndPoint, MinArcStartEndDistance))
            {
                isPolylineRepaired = true;
                microsegmentPoints.Add(new PolylineShape { Points = new List<BoardPoint>() { arc.StartPoint, arc.EndPoint }.ToArray() });
                return null;
            }

            return arc;
        }

        /// <summary>
        /// Leaves dest untouched, so a too-short interior point is simply skipped and the next
        /// point is measured from the same anchor.
        /// </summary>
        private static void FixEdge(int sourceIndex,
                                    int destIndex,
                                    BoardPoint[] source,
                                    List<BoardPoint> dest)
        {
        }

        /// <summary>
        /// Also leaves dest untouched, so the first point stays as anchor while too-close followers
        /// are skipped.
        /// </summary>
        private static void FixFirstEdge(int sourceIndex,
                                         int destIndex,
                                         BoardPoint[] source,
                                         List<BoardPoint> dest)
        {
        }

        private static void FixLastEdge(int sourceIndex,
                                        int destIndex,
                                        BoardPoint[] source,
                                        List<BoardPoint> dest)
        {
            // Replaces the last kept point with the real end point, so an open polyline keeps its
            // original end even when its final edge is short.
            dest[destIndex] = source[sourceIndex + 1];
        }

        /// <summary>
        /// destIndex is at least 1 here because the j == 0 case is handled first, so dest[destIndex
        /// - 1] and dest[1] both exist.
        /// </summary>
        private static void FixLastEdgeClosed(int sourceIndex,
                                        int destIndex,
                                        BoardPoint[] source,
                                        List<BoardPoint> dest)
        {
            // Extends the last kept edge and the first edge, taken from dest[1] toward dest[0], to
            // meet at a shared corner. That corner becomes both the start and the end, so the
            // contour stays closed.
            if (GetIntersectionPoint(dest[destIndex - 1], dest[destIndex], dest[1], dest[0], out BoardPoint intersectionPoint))
            {
                dest[destIndex] = intersectionPoint;
                dest[0] = intersectionPoint;
            }
            else
            {
                // If the lines are near-parallel or do not meet ahead of both edges, this falls
                // back to the open-polyline behaviour.
                dest[destIndex] = source[sourceIndex + 1];
            }
        }

        /// <summary>
        /// Solves v0_0 + t·d0 = v1_0 − s·d1 by Cramer's rule, with d1 pointing from v1_1 to v1_0.
        /// Example: v0 = (0,0)→(1000,0), v1_0 = (1500,1000), v1_1 = (1500,500) gives denominator
        /// 500000, t_n = 1.5, s_n = 2, and an intersection at (1500,0).
        /// </summary>
        private static bool GetIntersectionPoint(BoardPoint v0_0, BoardPoint v0_1, BoardPoint v1_0, BoardPoint v1_1, out BoardPoint ip)
        {
            ip = new BoardPoint();

            double v0_dir_x = v0_1.X - v0_0.X;
            double v0_dir_y = v0_1.Y - v0_0.Y;

            double v1_dir_x = v1_0.X - v1_1.X;
            double v1_dir_y = v1_0.Y - v1_1.Y;

            var denominator = v0_dir_x * v1_dir_y - v1_dir_x * v0_dir_y;

            // The denominator is the cross product of the two directions; a magnitude under 10 is
            // treated as parallel.
            if (Math.Abs(denominator) < 10) return false;

            double v0_b = v1_0.X - v0_0.X;
            double v1_b = v1_0.Y - v0_0.Y;

            var t = v0_b * v1_dir_y - v1_dir_x * v1_b;
            var s = v0_dir_x * v1_b - v0_b * v0_dir_y;

            var t_n = t / denominator;
            var s_n = s / denominator;

            // Requires the meeting point to lie forward along both lines. There is no upper bound,
            // so it may lie past the segment ends.
            if (t_n <= 0 || s_n <= 0) return false;

            var x0 = v0_0.X + (int)(v0_dir_x * t_n);
            var x1 = v1_0.X - (int)(v1_dir_x * s_n);

            var y0 = v0_0.Y + (int)(v0_dir_y * t_n);
            var y1 = v1_0.Y - (int)(v1_dir_y * s_n);

            // For each axis, the coordinate comes from the line with the larger direction
            // component on that axis, which reduces the error from the int truncation above.
            ip.X = Math.Abs(v0_dir_x) > Math.Abs(v1_dir_x) ? x0 : x1;
            ip.Y = Math.Abs(v0_dir_y) > Math.Abs(v1_dir_y) ? y0 : y1;

            return true;
        }


        /// <summary>
        /// Checks the length of the segment
        /// </summary>
        /// <param name = "p0">Start point</param>
        /// <param name = "p1">End point</param>
        /// <param name = "minDistance">Minimum length</param>
        /// <returns>Whether the length of the segment is acceptable</returns>
        private static bool CheckEdgeLength(BoardPoint p0, BoardPoint p1, int minDistance)
        {
            // The comparison is strict, so a segment of exactly minDistance counts as too short.
            double dx = p0.X - p1.X;
            double dy = p0.Y - p1.Y;
            return Math.Sqrt(dx * dx + dy * dy) > minDistance;
        }

        /// <summary>
        /// Creates a valid composite contour
        /// </summary>
        /// <param name="complex">Original composite</param>
        /// <returns>The resulting corrected composite contour</returns>
        private static ComplexShape OneClosedComplex(ComplexShape complex, out bool isContourRepaired)
        {
            // A composite with one child is validated as a closed contour on its own. With several
            // children, each child is validated as open and the joins are checked afterwards.
            isContourRepaired = false;

            // there are no childs in complex
            if (complex.Shapes.Length == 0)
            {
                return null;
            }

            // there is one child
            if (complex.Shapes.Length == 1)
            {
                // The repair flag comes straight from the single child's validation.
                var shapeOne = MakeValidContour(complex.Shapes[0], out isContourRepaired);
                if(shapeOne == null)
                {
                    return null;
                }

                var result = new ComplexShape();
                result.Shapes = new GeometricShape[] { shapeOne };
                return result;
            }


            var resultShapes = new List<GeometricShape>();

            foreach (var shape in complex.Shapes)
            {
                // Children that validate to null are left out of the result, and the per-child
                // microsegment lists are discarded.
                var validShape = ValidateShape(shape, new List<PolylineShape>(), out bool isPolylineRepaired);
                if (validShape != null)
                {
                    resultShapes.Add(validShape);
                }

                isContourRepaired |= isPolylineRepaired;
            }

            if (resultShapes.Count == 0)
            {
                return null;
            }

            // Starting from the last shape makes the first comparison last-to-first, so the loop
            // also checks the join that closes the ring.
            var currentShape = resultShapes[resultShapes.Count - 1];
            foreach (var shape in resultShapes)
            {
                if (!CheckConnection(currentShape, shape))
                {
                    // FixConnection changes the shapes in resultShapes in place and does nothing
                    // unless SegmentsConnectionFixingMode is on.
                    FixConnection(currentShape, shape);
                }

                currentShape = shape;
            }

            return new ComplexShape { Shapes = resultShapes.ToArray() };
        }

        /// <summary>
        /// Only arcs and polylines can be adjusted as the leading shape; the elliptical types and
        /// any other type leave the gap as it is.
        /// </summary>
        private static void FixConnection(GeometricShape shape0, GeometricShape shape1)
        {
            if (SegmentsConnectionFixingMode == false)
            {
                return;
            }

            switch (shape0.ShapeType)
            {
                case GeometricShapeType.Arc:
                    FixArcToShapeConnection(shape0 as ArcShape, shape1);
                    break;
                case GeometricShapeType.ARCELLIEPSE:
                    break;
                case GeometricShapeType.ELLIPTICALARC:
                    break;
                case GeometricShapeType.ELLIPTICALARCELLIPSE:
                    break;
                case GeometricShapeType.Polyline:
                    FixPolylineToShapeConnection(shape0 as PolylineShape, shape1);
                    break;
            }
        }

        private static void FixPolylineToShapeConnection(PolylineShape polyline, GeometricShape shape)
        {
            // Despite its name, this holds the full point count, and the subtraction below picks
            // the last point.
            var lenghtMinusOne = polyline.Points.Length;
            if (lenghtMinusOne == 0)
            {
                return;
            }

            // Moves this polyline's end onto the next shape's start and leaves the next shape
            // unchanged.
            polyline.Points[lenghtMinusOne - 1] = shape.GetStartPoint();
        }

        /// <summary>
        /// Here the following shape is moved instead: its start snaps to this arc's end.
        /// </summary>
        private static void FixArcToShapeConnection(ArcShape arc, GeometricShape shape)
        {
            var currentPoint = arc.EndPoint;

            switch (shape.ShapeType)
            {
                case GeometricShapeType.Arc:
                    var nextArc = shape as ArcShape;
                    nextArc.StartPoint = currentPoint;
                    // StartPoint has already been moved, so the large-arc flag is taken from the
                    // new start against the old centre. That flag, the radius and the direction
                    // then fix the new centre.
                    var isMajor = ArcUtils.GetIsLargeArc(nextArc.StartPoint, nextArc.EndPoint, nextArc.Center, nextArc.Clockwise);
                    nextArc.Center = ArcUtils.ComputeArcCenter(nextArc.StartPoint, nextArc.EndPoint, nextArc.Radius, isMajor, nextArc.Clockwise);
                    nextArc.StartAngle = ArcUtils.ComputeAngleByCenterAndPoint(nextArc.Center.X,
                                                                               nextArc.Center.Y,
                                                                               currentPoint.X,
                                                                               currentPoint.Y);
                    break;
                case GeometricShapeType.ARCELLIEPSE:
                    break;
                case GeometricShapeType.ELLIPTICALARC:
                    break;
                case GeometricShapeType.ELLIPTICALARCELLIPSE:
                    break;
                case GeometricShapeType.Polyline:                    
                    var polyline = shape as PolylineShape;
                    polyline.Points[0] = currentPoint;
                    break;
            }
        }

        /// <summary>
        /// Compares the end of previous with the start of current using the per-axis
        /// CheckConnectionEpsilon box.
        /// </summary>
        private static bool CheckConnection(GeometricShape previous, GeometricShape current)
        {
            var previousPoint = previous.GetEndPoint();
            var currentPoint = current.GetStartPoint();
            return Math.Abs(previousPoint.X - currentPoint.X) < CheckConnectionEpsilon &&
                   Math.Abs(previousPoint.Y - currentPoint.Y) < CheckConnectionEpsilon;
        }

        /// <summary>
        /// Arcs are measured against MinArcStartEndDistance and every other type against
        /// MinStartEndDistance.
        /// </summary>
        private static bool CheckStartEndDistance(GeometricShape shape)
        {
            var isArc = shape.ShapeType == GeometricShapeType.Arc;

            return CheckEdgeLength(shape.GetStartPoint(),
                                   shape.GetEndPoint(),
                                   isArc ? MinArcStartEndDistance : MinStartEndDistance);
        }

        /// <summary>
        /// Shapes are validated as open. Unlike MakeValidContour, all drops are added to the
        /// caller's microsegmentPoints list.
        /// </summary>
        public static GeometricShape ValidateShape(GeometricShape source,
                                                          List<PolylineShape> microsegmentPoints,
                                                          out bool isContourRepaired)
        {
            isContourRepaired = false;

            if (source is ComplexShape complex)
            {
                for (int i = 0; i < complex.Shapes.Count(); ++i)
                {
                    // Each child is replaced by its validated result, which may be null. The
                    // repair flags of the children are OR-ed together.
                    complex.Shapes[i] = ValidateShape(complex.Shapes[i], microsegmentPoints, out bool tempBool);
                    isContourRepaired |= tempBool;
                }
            }

            // The typed cases assign isContourRepaired through out, which replaces any value
            // collected from children above.
            switch (source.ShapeType)
            {
                case GeometricShapeType.BSpline:
                    return ValidBSpline(source as BSplineShape, microsegmentPoints, out isContourRepaired);
                case GeometricShapeType.Arc:
                    return ValidArc(source as ArcShape, microsegmentPoints, out isContourRepaired);
                case GeometricShapeType.Polyline:
                    return ValidPolyline(source as PolylineShape,
                                         false,
                                         microsegmentPoints,
                                         out isContourRepaired);
                default:
                    return source;
            }


        }

        /// <summary>
        /// Create a valid BSpline contour
        /// </summary>
        /// <param name="source">Original BSpline</param>
        /// <param name="isBSplineRepaired">Whether the contour required correction</param>
        /// <returns>The resulting corrected BSpline</returns>
        public static BSplineShape ValidBSpline(BSplineShape source, List<PolylineShape> microsegmentPoints, out bool isBSplineRepaired)
        {
            isBSplineRepaired = false;

            // Fewer than two control points cannot describe a curve, so the spline is rejected.
            if (source.ControlPoints.Length < 2)
            {
                isBSplineRepaired = true;
                //reject spline!
                return null;
            }

            // SplineControlPointToRemoveIndex returns -1 when no pair is close and otherwise an
            // index of at least 1, so this loop ends once no near-duplicate remains. Each pass
            // removes one point.
            int splineControlPointToRemoveIndex = SplineControlPointToRemoveIndex(source.ControlPoints);

            while (splineControlPointToRemoveIndex > 0)
            {
                // When the duplicate is the last point, the one before it is removed instead, so
                // the spline keeps its end point.
                if (splineControlPointToRemoveIndex == source.ControlPoints.Length - 1)
                {
                    splineControlPointToRemoveIndex--;
                }
                // The dropped control point is logged as a zero-length segment.
                microsegmentPoints.Add(new PolylineShape { Points = new List<BoardPoint>() { source.ControlPoints[splineControlPointToRemoveIndex], source.ControlPoints[splineControlPointToRemoveIndex] }.ToArray() });

                var controlPoints = source.ControlPoints.ToList();
                controlPoints.RemoveAt(splineControlPointToRemoveIndex);
                source.ControlPoints = controlPoints.ToArray();

                // The removed knot is offset by Order / 2 using integer division; for example,
                // Order 4 and control point 3 remove knot 5.
                var knotIndexToRemove = splineControlPointToRemoveIndex + source.Order / 2;
                var knots = source.Knots.ToList();
                knots.RemoveAt(knotIndexToRemove);
                source.Knots = knots.ToArray();
                splineControlPointToRemoveIndex = SplineControlPointToRemoveIndex(source.ControlPoints);
                isBSplineRepaired = true;
            }

            // After any removal, the first four and last four knots are set equal to the end
            // values, so at least four knots must remain.
            if (isBSplineRepaired)
            {
                var index = 0;
                var indexOfLastKnot = source.Knots.Length - 1;

                var firstKnotValue = source.Knots[index];
                source.Knots[index + 1] = firstKnotValue;
                source.Knots[index + 2] = firstKnotValue;
                source.Knots[index + 3] = firstKnotValue;

                var lastKnotValue = source.Knots[indexOfLastKnot];
                source.Knots[indexOfLastKnot - 1] = lastKnotValue;
                source.Knots[indexOfLastKnot - 2] = lastKnotValue;
                source.Knots[indexOfLastKnot - 3] = lastKnotValue;
            }

            return source;
        }

        private static int SplineControlPointToRemoveIndex(BoardPoint[] controlPoints)
        {
            var previousPoint = controlPoints[0];
            for (var i = 1; i < controlPoints.Length; ++i)
            {
                var currentPoint = controlPoints[i];
                // Points less than 10 apart on both axes count as duplicates. Only consecutive
                // pairs are compared, and the first match is returned.
                if (Math.Abs(currentPoint.X - previousPoint.X) < 10 &&
                    Math.Abs(currentPoint.Y - previousPoint.Y) < 10)
                {
                    return i;
                }
                previousPoint = currentPoint;
            }
            return -1;
        }

        /// <summary>
        /// Create a valid (closed) contour BSpline
        /// </summary>
        /// <param name="bspline">Original closed BSpline</param>
        /// <returns>Corrected BSpline contour</returns>
        private static GeometricShape OneClosedBSpline(BSplineShape bspline)
        {
            // Closed B-splines are currently passed through without changes or a repair flag.
            return bspline;
        }

        /// <summary>
        /// Create a valid (closed) contour EllipticalArc
        /// </summary>
        /// <param name="ellipticalArc">Original closed EllipticalArc</param>
        /// <returns>Corrected EllipticalArc contour</returns>
        private static GeometricShape OneClosedEllipticalArc(EllipticalArcShape ellipticalArc)
        {
            return ellipticalArc;
        }

        /// <summary>
        /// Arcs are returned unchanged here; their chord is checked only in ValidArc.
        /// </summary>
        private static GeometricShape OneClosedArc(ArcShape arc)
        {
            return arc;
        }

        /// <summary>
        /// Returns the translation that moves secondShape onto firstShape, or BoardPoint.Zero when
        /// no translation matches. Zero is also the result when the shapes already coincide.
        /// </summary>
        public static BoardPoint GetShapeDeltaShifting(ComplexShape firstShape,
                                                              ComplexShape secondShape,
                                                              IBoardGeometryService boardGeometryService,
                                                              IDesignShapeService shapeService)
        {
            var firstBoundingBox = boardGeometryService.GetShapeBoundingBox(firstShape);
            var secondBoundingBox = boardGeometryService.GetShapeBoundingBox(secondShape);

            // Shapes whose bounding-box sizes differ by more than the tolerance of 20 cannot be
            // pure translations of each other.
            if (!firstBoundingBox.Size.IsCloseTo(secondBoundingBox.Size, 20))
            {
                return BoardPoint.Zero;
            }

            // The offset comes from the bounding-box locations. For example, boxes at (500,200)
            // and (100,100) give delta (400,100).
            var delta = firstBoundingBox.Location - secondBoundingBox.Location;

            // Translating a clone leaves the caller's secondShape unmoved.
            var secondCheckShift = secondShape.Clone();
            secondCheckShift.Translate(delta.X, delta.Y);
            // The comparison uses the constant 100, not the settable CheckConnectionEpsilon, so
            // changing that property has no effect here.
            if (!ShapeComparisonUtility.Equal(firstShape, secondCheckShift, shapeService, DefaultCheckConnectionEpsilon))
            {
                return BoardPoint.Zero;
            }

            return delta;
        }
    }
}
