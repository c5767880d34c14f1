/*
 * Converts board objects from the PCB interop API into the platform's geometric shapes, returning
 * a ComplexShape for each region, split region or polygon. Objects that expose shape edges are
 * converted edge by edge through the ToShape dispatcher and then joined by ShapeUtils. Plain
 * regions and polygons are read as poly segments instead. That path groups consecutive segments of
 * one kind, turns line runs into polylines and arc segments into arcs, may bridge the gap between
 * the chain's start and end with a polyline, and finally merges adjacent polylines in
 * NormalizeShapeChain. Points recomputed from arc angles are truncated to int before tolerance
 * comparisons.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Melnotro.Designer.Mechatronic.Platform
{
    internal static class PcbToShapeFactory
    {
        /// <summary>
        /// Converts a <see cref="RT_PCB.IPCB_RegionShape2"/> to a <see cref="ComplexShape"/>.
        /// </summary>
        public static ComplexShape GetGeometricShape(this RT_PCB.IPCB_RegionShape2 region)
        {
            var shapes = new List<GeometricShape>();

            // The edge count is reread on every pass. Edges are fetched by index from 0 to count -
            // 1 and kept in that order, so JoinShapes receives them in the region's own sequence.
            for (var i = 0; i < region.GetState_EdgeCount(); i++)
            {
                var current = PCB.IPCB_RegionShape2Helper.GetState_Edge(region, i);

                shapes.Add(ToShape(current));
            }

            return ShapeUtils.MakeComplexShape(ShapeUtils.JoinShapes(shapes));
        }

        /// <summary>
        /// Converts a <see cref="RT_PCB.IPCB_ShapeEdge"/> to a more specific <see cref="GeometricShape"/> descendant.
        /// </summary>
        /// <exception cref="Exception">Thrown when edge type is unknown.</exception>
        public static GeometricShape ToShape(this RT_PCB.IPCB_ShapeEdge edge)
        {
            // Each case casts with as, and overload resolution then picks the private ToShape by
            // the cast's static type, so these calls never recurse into this method.
            switch (PCB.IPCB_ShapeEdgeHelper.GetState_EdgeType(edge))
            {
                case RT_PCB.TPCB_ShapeEdgeType.etLine: return ToShape(edge as RT_PCB.IPCB_ShapeEdge_Line);
                case RT_PCB.TPCB_ShapeEdgeType.etCircle: return ToShape(edge as RT_PCB.IPCB_ShapeEdge_Circle);
                case RT_PCB.TPCB_ShapeEdgeType.etEllipse: return ToShape(edge as RT_PCB.IPCB_ShapeEdge_Ellipse);
                case RT_PCB.TPCB_ShapeEdgeType.etParabola: return ToShape(edge as RT_PCB.IPCB_ShapeEdge_Parabola);
                case RT_PCB.TPCB_ShapeEdgeType.etBSpline: return ToShape(edge as RT_PCB.IPCB_ShapeEdge_BSpline);
            }

            // Any type code outside the five handled kinds ends here, so a single unsupported edge
            // aborts the conversion of the whole region.
            throw new Exception("unknown type");
        }

        /// <summary>
        /// Converts a <see cref="RT_PCB.IPCB_SplitBoardRegionWithArcs"/> to a <see cref="ComplexShape"/>.
        /// </summary>
        public static ComplexShape GetGeometricShape(this RT_PCB.IPCB_SplitBoardRegionWithArcs pcbSplitLineWithArcs)
        {
            var shapes = new List<GeometricShape>();

            // Edges are read through the property accessors rather than the state accessors used
            // for IPCB_RegionShape2, but each one goes through the same ToShape dispatch.
            for (var i = 0; i < pcbSplitLineWithArcs.GetProperty_EdgeCount(); i++)
            {
                var current = PCB.IPCB_SplitBoardRegionWithArcsHelper.GetProperty_Edge(pcbSplitLineWithArcs, i);
                shapes.Add(ToShape(current));
            }

            return ShapeUtils.MakeComplexShape(ShapeUtils.JoinShapes(shapes));
        }

        /// <summary>
        /// Polygons are not checked for edge data, so they always take the poly-segment path.
        /// </summary>
        public static ComplexShape GetGeometricShape(this RT_PCB.IPCB_Polygon polygon)
        {
            return GetGeometricShapeFromPolySegments(polygon.GetPolySegments());
        }

        public static ComplexShape GetGeometricShape(this RT_PCB.IPCB_Region region)
        {
            // Use edges instead of segments if region is a region-shape, i.e vertices, arcs, beziers are preserved
            if (region is RT_PCB.IPCB_RegionShape2 rs && rs.GetState_EdgeCount() != 0)
            {
                return rs.GetGeometricShape();
            }

            // Reached when the region is not a RegionShape2 or reports zero edges; GetPolySegments
            // casts it to IPCB_RegionShape, and that cast throws if the region does not implement
            // it.
            return GetGeometricShapeFromPolySegments(region.GetPolySegments());
        }

        /// <summary>
        /// Converts a <see cref="RT_PCB.IPCB_ShapeEdge_Line"/> to <see cref="PolylineShape"/>.
        /// </summary>
        private static GeometricShape ToShape(this RT_PCB.IPCB_ShapeEdge_Line line)
        {
            var points = new List<BoardPoint>();

            // The edge is cast back to IPCB_ShapeEdge because the start and end point helpers take
            // the base interface; the result is a two-point polyline.
            points.Add(ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_StartPt((RT_PCB.IPCB_ShapeEdge)line)));
            points.Add(ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_EndPt((RT_PCB.IPCB_ShapeEdge)line)));

            return new PolylineShape { Points = points.ToArray() };
        }

        /// <summary>
        /// Converts a <see cref="RT_PCB.IPCB_ShapeEdge_Circle"/> to <see cref="CircleShape"/> or <see cref="ArcShape"/>.
        /// </summary>
        private static GeometricShape ToShape(this RT_PCB.IPCB_ShapeEdge_Circle circle)
        {
            var center = ToBoardPoint(PCB.IPCB_ShapeEdge_CircleHelper.GetState_Center(circle));
            // The variable diameter holds the radius read from the edge. The closed case doubles
            // it into CircleShape.Diameter, while the arc case passes it unchanged in the position
            // where ConvertArcSegmentToArcShape passes arcSegment.Radius.
            var diameter = circle.GetState_Radius();

            // A closed circle edge becomes a full circle; start and end points are read only for
            // open arcs.
            if (circle.GetState_IsClosed())
            {
                return new CircleShape
                {
                    Center = center,
                    Diameter = diameter * 2,
                };
            }

            var start = ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_StartPt((RT_PCB.IPCB_ShapeEdge)circle));
            var end = ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_EndPt((RT_PCB.IPCB_ShapeEdge)circle));

            // The large-arc flag is derived from the endpoints, centre and direction, because
            // start, end and radius alone leave two possible arcs in each direction.
            var large = ArcUtils.GetIsLargeArc(start, end, center, circle.GetState_ClockWise());

            return new DoubleArc(start, end, diameter, large, circle.GetState_ClockWise()).ToArcShape();
        }

        /// <summary>
        /// Converts the <see cref="IPCB_ShapeEdge_Ellipse"/> class to the <see cref="EllipseShape"/> class.
        /// </summary>
        private static GeometricShape ToShape(this RT_PCB.IPCB_ShapeEdge_Ellipse ellipse)
        {
            var center = ToBoardPoint(PCB.IPCB_ShapeEdge_EllipseHelper.GetState_Center(ellipse));
            var majorAxis = ToBoardPoint(PCB.IPCB_ShapeEdge_EllipseHelper.GetState_MajorPt(ellipse));
            var minorAxis = ToBoardPoint(PCB.IPCB_ShapeEdge_EllipseHelper.GetState_MinorPt(ellipse));

            // Closed ellipses keep only the centre and axis points; open ones also carry direction
            // and endpoints, so the arc portion can be rebuilt.
            if (ellipse.GetState_IsClosed())
            {
                return new EllipseShape
                {
                    Center = center,
                    MajorAxisPoint = majorAxis,
                    MinorAxisPoint = minorAxis,
                };
            }

            return new EllipticalArcShape
            {
                Clockwise = ellipse.GetState_ClockWise(),
                Center = center,
                MajorAxisPoint = majorAxis,
                MinorAxisPoint = minorAxis,
                StartPoint = ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_StartPt((RT_PCB.IPCB_ShapeEdge)ellipse)),
                EndPoint = ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_EndPt((RT_PCB.IPCB_ShapeEdge)ellipse)),
            };
        }

        /// <summary>
        /// Converts the <see cref="IPCB_ShapeEdge_Parabola"/> class to the <see cref="ParabolaShape"/> class.
        /// </summary>
        private static GeometricShape ToShape(this RT_PCB.IPCB_ShapeEdge_Parabola parabola)
        {
            // A parabola edge is kept as apex, focus and its two endpoints, with no closed case
            // checked.
            return new ParabolaShape
            {
                Apex = ToBoardPoint(PCB.IPCB_ShapeEdge_ParabolaHelper.GetState_Vertex(parabola)),
                Focus = ToBoardPoint(PCB.IPCB_ShapeEdge_ParabolaHelper.GetState_Focus(parabola)),
                StartPoint = ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_StartPt((RT_PCB.IPCB_ShapeEdge)parabola)),
                EndPoint = ToBoardPoint(PCB.IPCB_ShapeEdgeHelper.GetState_EndPt((RT_PCB.IPCB_ShapeEdge)parabola)),
            };
        }

        /// <summary>
        /// Converts the <see cref="IPCB_ShapeEdge_BSpline"/> class to the <see cref="BSplineShape"/> class.
        /// </summary>
        private static GeometricShape ToShape(this RT_PCB.IPCB_ShapeEdge_BSpline bspline)
        {
            var degree = bspline.GetState_Degree();
            var pointsCount = bspline.GetState_CPointsCount();
            // A B-spline with n control points and degree p has n + p + 1 knots; for example,
            // degree 3 with 7 control points reads knots 0 to 10, 11 in all.
            var knotsCount = pointsCount + degree + 1;

            var points = new List<BoardPoint>();
            var knots = new List<double>();

            for (var i = 0; i < pointsCount; i++)
            {
                points.Add(ToBoardPoint(PCB.IPCB_ShapeEdge_BSplineHelper.GetState_CPoint(bspline, i)));
            }

            for (var i = 0; i < knotsCount; i++)
            {
                knots.Add(bspline.GetState_Knot(i));
            }

            var start = PCB.IPCB_ShapeEdgeHelper.GetState_StartPt((RT_PCB.IPCB_ShapeEdge)bspline);
            var end = PCB.IPCB_ShapeEdgeHelper.GetState_EndPt((RT_PCB.IPCB_ShapeEdge)bspline);

            // Closure is inferred from the endpoints rather than read from the edge. Both
            // coordinate differences must be strictly below 10, so start (0,0) with end (9,-9)
            // counts as closed, but end (10,0) does not.
            var epsilon = 10;

            var closed = Math.Abs(start.X - end.X) < epsilon && Math.Abs(start.Y - end.Y) < epsilon;

            // Order is degree + 1, and the endpoints are converted to BoardPoint only here, after
            // the closure test has used the raw coordinates.
            return new BSplineShape
            {
                Closed = closed,
                Order = degree + 1,
                ControlPoints = points.ToArray(),
                Knots = knots.ToArray(),
                StartPoint = ToBoardPoint(start),
                EndPoint = ToBoardPoint(end),
            };
        }

        /// <summary>
        /// Converts a <see cref="PCB.CoordPoint"/> to <see cref="BoardPoint"/>.
        /// </summary>
        public static BoardPoint ToBoardPoint(this PCB.CoordPoint point)
        {
            // Copies X and Y only, with no scaling, so BoardPoint stays in the PCB API's
            // coordinates.
            return new BoardPoint
            {
                X = point.X,
                Y = point.Y,
            };
        }

        /// <summary>
        /// Builds an arc from a PolySegment's centre, radius and two angles in degrees. Angle1 to
        /// Angle2 is taken as the counter-clockwise sweep; for clockwise arcs the angles are
        /// swapped, so the same curve is traversed from Angle2 to Angle1 and DoubleArc receives its
        /// endpoints in travel order.
        /// </summary>
        private static ArcShape ConvertArcSegmentToArcShape(PCB.PolySegment arcSegment, bool clockwise)
        {
            double start;
            double end;
            if (!clockwise)
            {
                start = arcSegment.Angle1;
                end = arcSegment.Angle2;
            }
            else
            {
                start = arcSegment.Angle2;
                end = arcSegment.Angle1;
            }

            ArcUtils.ComputePointByAngle(
                centerX: arcSegment.Cx, centerY: arcSegment.Cy, radius: arcSegment.Radius, angle: start,
                pointX: out var startX, pointY: out var startY);

            ArcUtils.ComputePointByAngle(
                centerX: arcSegment.Cx, centerY: arcSegment.Cy, radius: arcSegment.Radius, angle: end,
                pointX: out var endX, pointY: out var endY);

            // Endpoints are recomputed from the angles rather than taken from the segment vertex,
            // so both ends lie exactly on the arc's centre and radius.
            var isLargeArc = ArcUtils.GetIsLargeArc(
                startX, startY, endX, endY,
                arcSegment.Cx, arcSegment.Cy,
                clockwise);

            return new DoubleArc(startX, startY, endX, endY, arcSegment.Radius, isLargeArc, clockwise).ToArcShape();
        }

        private static ComplexShape GetGeometricShapeFromPolySegments(PCB.PolySegment[] segments)
        {
            var segmentsLen = segments.Length;

            // Each inner list is a run of consecutive segments of one Kind; kinds line, line, arc,
            // arc, line give runs [line, line], [arc, arc], [line]. An empty input yields no runs
            // and an empty ComplexShape.
            var polySegments = new List<List<PCB.PolySegment>>();

            RT_PCB.TPolySegmentType? lastType = default;

            List<PCB.PolySegment> current = null;

            for (var i = 0; i < segmentsLen; i++)
            {
                var segment = segments[i];

                // The null check opens the first run; after that a new run opens only when the
                // kind changes.
                if (!lastType.HasValue || lastType != segment.Kind)
                {
                    current = new List<PCB.PolySegment>();
                    polySegments.Add(current);
                    lastType = segment.Kind;
                }

                current.Add(segment);
            }

            var shapes = new List<GeometricShape>();

            // begin and end hold the chain's first and last points. They stay null unless the
            // first and last runs set them, and that decides whether a closing polyline is added
            // below.
            BoardPoint? begin = default;
            BoardPoint? end = default;

            int index = 0;

            // Set by a single-point line run that sits on the previous arc's end; read and cleared
            // by the first arc of the next run.
            bool removeEndingArc = false;

            foreach (var polySegment in polySegments)
            {
                switch (polySegment[0].Kind)
                {
                    case RT_PCB.TPolySegmentType.ePolySegmentLine:
                        {
                            var shape = new PolylineShape
                            {
                                Points = polySegment
                                    .Select(x => new BoardPoint(x.Vx, x.Vy)).ToArray(),
                            };

                            // A one-vertex line run right after an arc may only repeat the arc's
                            // end point. It is marked here and removed once the next arc shows it
                            // also matches that arc's start.
                            if (shape.Points.Length == 1)
                            {
                                if (shapes.LastOrDefault() is ArcShape arc)
                                {
                                    var rad = MathUtilities.DegreesToRadians(arc.EndAngle);

                                    // The arc's end is recomputed from EndAngle and truncated to
                                    // int before the closeness test, so any fractional part is
                                    // dropped.
                                    var vxLast = (int)(arc.Center.X + arc.Radius * Math.Cos(rad));
                                    var vyLast = (int)(arc.Center.Y + arc.Radius * Math.Sin(rad));

                                    if (MathUtilities.AreClose(new BoardPoint(vxLast, vyLast), shape.Points[0]))
                                    {
                                        removeEndingArc = true;
                                    }
                                }
                            }

                            // Because of the else-if, a chain made of a single line run sets begin
                            // but not end, so no closing segment is added for it.
                            if (index == 0)
                            {
                                begin = shape.Points.First();
                            }
                            else if (index == polySegments.Count - 1)
                            {
                                end = shape.Points.Last();
                            }

                            shapes.Add(shape);
                        }
                        break;

                    case RT_PCB.TPolySegmentType.ePolySegmentArc:
                        {
                            var i = 0;
                            foreach (var arc in polySegment)
                            {
                                // The segment's vertex is compared with the point at Angle1. If it
                                // lies there, within 10 on each axis, the arc is treated as
                                // counter-clockwise, otherwise as clockwise. For example, centre
                                // (0,0), radius 100 and Angle1 0 give (100,0), so a vertex at
                                // (95,3) means counter-clockwise.
                                var rad = MathUtilities.DegreesToRadians(arc.Angle1);

                                var vxLast = (int)(arc.Cx + arc.Radius * Math.Cos(rad));
                                var vyLast = (int)(arc.Cy + arc.Radius * Math.Sin(rad));

                                var tol = 10;

                                ArcShape arcShape;
                                if (MathUtilities.AreClose(arc.Vx, vxLast, tol) && MathUtilities.AreClose(arc.Vy, vyLast, tol))
                                {
                                    arcShape = ConvertArcSegmentToArcShape(arc, false);
                                }
                                else
                                {
                                    arcShape = ConvertArcSegmentToArcShape(arc, true);
                                }

                                // Removing last poly if repeated
                                if (removeEndingArc)
                                {
                                    // The cast holds because only a line run sets the flag, just
                                    // before adding its polyline, so the last shape is that
                                    // single-point polyline. It is dropped only if its point also
                                    // matches this arc's start.
                                    var poly = (PolylineShape)shapes.Last();

                                    rad = MathUtilities.DegreesToRadians(arcShape.StartAngle);

                                    vxLast = (int)(arc.Cx + arc.Radius * Math.Cos(rad));
                                    vyLast = (int)(arc.Cy + arc.Radius * Math.Sin(rad));

                                    if (MathUtilities.AreClose(poly.Points.First(), new BoardPoint(vxLast, vyLast)))
                                    {
                                        shapes.RemoveAt(shapes.Count - 1);
                                    }

                                    // The flag is cleared even when the point did not match, so it
                                    // only affects the first arc after the line run.
                                    removeEndingArc = false;
                                }

                                shapes.Add(arcShape);

                                // begin comes from the first arc of the first run. In the last run
                                // every later arc overwrites end, so end finishes as the last
                                // arc's end point; when the chain is one arc run, its first arc
                                // sets begin and the rest set end.
                                if (index == 0 && i == 0)
                                {
                                    rad = MathUtilities.DegreesToRadians(arcShape.StartAngle);

                                    vxLast = (int)(arc.Cx + arc.Radius * Math.Cos(rad));
                                    vyLast = (int)(arc.Cy + arc.Radius * Math.Sin(rad));

                                    begin = new BoardPoint(vxLast, vyLast);
                                }
                                else if (index == polySegments.Count - 1)
                                {
                                    var rad2 = MathUtilities.DegreesToRadians(arcShape.EndAngle);

                                    var x2 = (int)(arc.Cx + arc.Radius * Math.Cos(rad2));
                                    var y2 = (int)(arc.Cy + arc.Radius * Math.Sin(rad2));

                                    end = new BoardPoint(x2, y2);
                                }

                                i++;
                            }
                        }
                        break;
                }

                index++;
            }

            // A gap between begin and end is bridged by a straight polyline from end back to
            // begin, but only when the chain starts or ends with a polyline; an all-arc outline
            // with a gap is left open.
            if (begin.HasValue && end.HasValue && !MathUtilities.AreClose(begin.Value, end.Value))
            {
                if (shapes.First().ShapeType == GeometricShapeType.Polyline || shapes.Last().ShapeType == GeometricShapeType.Polyline)
                {
                    shapes.Add(new PolylineShape
                    {
                        Points = new[] { end.Value, begin.Value },
                    });
                }
            }

            return new ComplexShape
            {
                Shapes = NormalizeShapeChain(shapes.ToArray()),
            };
        }

        private static GeometricShape[] NormalizeShapeChain(GeometricShape[] shapes)
        {
            // Empty and single-shape chains need no merging and are returned as given.
            if (shapes.Length <= 1)
            {
                return shapes;
            }

            var result = new List<GeometricShape>();

            // lastPoly is the first polyline of the current run of consecutive polylines. Later
            // polylines are appended into it and left out of result; its Points array is replaced
            // in place, so the input shape objects are modified.
            PolylineShape lastPoly = null;

            var i = 0;

            foreach (var shape in shapes)
            {
                if (shape is PolylineShape poly)
                {
                    if (lastPoly != null)
                    {
                        var pts = new List<BoardPoint>(lastPoly.Points);
                        // A shared joint point is kept once: if the previous end is close to the
                        // next start, that start is skipped, so [(0,0),(5,0)] and [(5,0),(5,5)]
                        // become [(0,0),(5,0),(5,5)].
                        var points = MathUtilities.AreClose(pts.Last(), poly.Points.First()) ? poly.Points.Skip(1) : poly.Points;

                        pts.AddRange(points);

                        lastPoly.Points = pts.ToArray();

                        i++;
                        continue;
                    }
                    else
                    {
                        lastPoly = poly;

                        // When a run's first polyline is followed directly by an arc, the arc's
                        // start point, truncated to int, is appended unless it is already the
                        // polyline's last point, so the polyline reaches the arc.
                        if (i < shapes.Length - 1 && shapes[i + 1] is ArcShape arc)
                        {
                            var startX = (int)(arc.Center.X + arc.Radius * Math.Cos(MathUtilities.DegreesToRadians(arc.StartAngle)));
                            var startY = (int)(arc.Center.Y + arc.Radius * Math.Sin(MathUtilities.DegreesToRadians(arc.StartAngle)));

                            var pp = new BoardPoint(startX, startY);

                            if (!MathUtilities.AreClose(pp, lastPoly.Points.Last()))
                            {
                                var newPoints = new List<BoardPoint>(lastPoly.Points)
                                {
                                    pp,
                                };

                                lastPoly.Points = newPoints.ToArray();
                            }
                        }
                    }
                }
                else
                {
                    // Any non-polyline shape ends the current polyline run.
                    lastPoly = null;
                }

                result.Add(shape);
                i++;
            }

            var first = result.First() as PolylineShape;
            var last = result.Last() as PolylineShape;

            // When the chain starts and ends with polylines, the first is appended to the last and
            // removed, so the seam of a closed outline falls inside one polyline. A chain that is
            // one polyline after merging is left as it is.
            if (first != null && last != null && !ReferenceEquals(first, last))
            {
                var pts = new List<BoardPoint>(last.Points);
                var points = MathUtilities.AreClose(pts.Last(), first.Points.First()) ? first.Points.Skip(1) : first.Points;

                pts.AddRange(points);

                last.Points = pts.ToArray();

                result.Remove(first);
            }

            return result.ToArray();
        }

        private static PCB.PolySegment[] GetPolySegments(this RT_PCB.IPCB_Region region)
        {
            // The explicit cast throws InvalidCastException when the region does not implement
            // IPCB_RegionShape.
            var shapeSet = (RT_PCB.IPCB_RegionShape)region;

            var segList = new List<PCB.PolySegment>();

            var nSegs = shapeSet.GetState_ShapeSegmentCount();

            for (var i = 0; i < nSegs; i++)
            {
                var seg = PCB.IPCB_RegionShapeHelper.GetState_ShapeSegment(shapeSet, i);
                segList.Add(seg);
            }

            return segList.ToArray();
        }

        private static PCB.PolySegment[] GetPolySegments(this RT_PCB.IPCB_Polygon polygon)
        { 
            // The polygon's point count is used as the segment count, and one segment is read per
            // index.
            var numSegs = polygon.GetState_PointCount();

            var psList = new List<PCB.PolySegment>();

            for (var i = 0; i < numSegs; i++)
            {
                var ps = PCB.IPCB_PolygonHelper.GetState_Segments(polygon, i);

                psList.Add(ps);
            }

            return psList.ToArray();
        }
    }
}
