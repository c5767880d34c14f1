/*
 * Picks one intersection point between two board shapes, arc with arc or line with arc, choosing
 * the candidate nearest to a reference point that the caller passes in and gets back through the
 * same ref parameter. Both pickers start from an intersection routine that reports a count and up
 * to two points, then branch on that count, with separate handling when the count is zero. Small
 * helpers test a distance array for all zeros, append a vertex to a polygon while merging
 * axis-aligned runs, and wrap angles into the 0 to 360 range.
 */
namespace Melnotro.Pcb
{
    using Melnotro.Pcb.DataModel.Wrappers;
    using static Melnotro.Pcb.Common.BaseGeometry;

    internal static class GeometryUtils
    {
        public const sbyte cMinSegmentsSize = 8;

        /// <summary>
        /// p is both input and output: its incoming value is the reference for choosing between two
        /// intersections, and it is overwritten only when a point is picked. Both arcs are widened
        /// to full circles first, so the count ignores the arcs' angle ranges.
        /// </summary>
        public static void IntersectionArcArcNearCommonPoint(ThinArcType arc1,
                                                             ThinArcType arc2,
                                                             ref GeoPointType p)
        {
            GeoPointType p1 = new();
            GeoPointType p2 = new();
            CircleType c1 = new();
            CircleType c2 = new();

            int nInt = 0;
            c1.Cx = arc1.Cx;
            c1.Cy = arc1.Cy;
            c1.Radius = arc1.Radius;
            c2.Cx = arc2.Cx;
            c2.Cy = arc2.Cy;
            c2.Radius = arc2.Radius;
            // CircleCircleInt fills p1, p2 and the count nInt; the switch reads only nInt, so
            // counts other than 0, 1 or 2 leave p unchanged.
            CircleCircleInt(c1, c2, ref p1, ref p2, ref nInt);

            switch (nInt)
            {
                case 0:
                    // No crossing: all four end angles are wrapped into 0 to 360 first so that,
                    // for example, -90 and 270 compare equal in the test below.
                    NormalizeAngle(ref arc1.Angle1);
                    NormalizeAngle(ref arc1.Angle2);
                    NormalizeAngle(ref arc2.Angle1);
                    NormalizeAngle(ref arc2.Angle2);

                    // Exact double equality of the radii and of any pair of end angles selects the
                    // shared-end case.
                    if (c1.Radius == c2.Radius
                        && (arc1.Angle1 == arc2.Angle1 || arc1.Angle1 == arc2.Angle2
                            || arc1.Angle2 == arc2.Angle1
                            || arc1.Angle2 == arc2.Angle2))
                    {
                        // ArcPnts is called on arc1 before its Sx, Sy, Ex and Ey are read; the
                        // point is arc1's start when arc1.Angle1 matched, otherwise its end.
                        ArcPnts(ref arc1);
                        if (arc1.Angle1 == arc2.Angle1 || arc1.Angle1 == arc2.Angle2)
                        {
                            p.x = arc1.Sx;
                            p.y = arc1.Sy;
                        }
                        else
                        {
                            p.x = arc1.Ex;
                            p.y = arc1.Ey;
                        }
                    }
                    else
                    {
                        // The circles are intersected again here, but p is not written on this
                        // path, so it keeps the caller's value.
                        CircleCircleInt(c1, c2, ref p1, ref p2, ref nInt);
                    }

                    break;
                case 1:
                    p.x = p1.x;
                    p.y = p1.y;
                    break;

                case 2:
                    // Two crossings: keep the one closer to the incoming p, e.g. p (0,0), p1
                    // (10,0), p2 (3,4) give distances 10 and 5, so p becomes (3,4); a tie goes to
                    // p2 because the test is strict.
                    if (LineDistance(p.x, p.y, p1.x, p1.y) < LineDistance(p.x, p.y, p2.x, p2.y))
                    {
                        p.x = p1.x;
                        p.y = p1.y;
                    }
                    else
                    {
                        p.x = p2.x;
                        p.y = p2.y;
                    }

                    break;
            }
        }

        /// <summary>
        /// Same in/out contract for p as the arc version; IntArcLine is tried first, and only when
        /// it reports no hit is the arc's full circle intersected with the line.
        /// </summary>
        public static void IntersectionLineArcNearCommonPoint(LineType line,
                                                              ThinArcType arc,
                                                              ref GeoPointType p,
                                                              double epsilon)
        {
            CircleType c = new();
            GeoPointType p1 = new();
            GeoPointType p2 = new();

            int nInt = 0;
            IntArcLine(arc, line, ref p1, ref p2, ref nInt);
            switch (nInt)
            {
                case 1:
                    // Line cut arc in one point
                    p.x = p1.x;
                    p.y = p1.y;
                    break;

                case 2:
                    // Line cut arc in two point
                    if (LineDistance(p.x, p.y, p1.x, p1.y) < LineDistance(p.x, p.y, p2.x, p2.y))
                    {
                        p.x = p1.x;
                        p.y = p1.y;
                    }
                    else
                    {
                        p.x = p2.x;
                        p.y = p2.y;
                    }

                    break;

                case 0:
                    // No hit on the arc: the arc is rebuilt as a circle and CircleLineInt is
                    // applied with the same one-point and nearest-of-two rules.
                    c.Cx = arc.Cx;
                    c.Cy = arc.Cy;
                    c.Radius = arc.Radius;
                    CircleLineInt(c, line, ref nInt, ref p1, ref p2, false);
                    switch (nInt)
                    {
                        case 1:
                            // Circle cut line in one point
                            p.x = p1.x;
                            p.y = p1.y;
                            break;

                        case 2:
                            // Circle cut line in two point
                            if (LineDistance(p.x, p.y, p1.x, p1.y) < LineDistance(p.x, p.y, p2.x, p2.y))
                            {
                                p.x = p1.x;
                                p.y = p1.y;
                            }
                            else
                            {
                                p.x = p2.x;
                                p.y = p2.y;
                            }

                            break;

                        case 0:
                            // Circle and line didn't intersection,
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns true when every entry is zero, including for an empty array; the first non-zero
        /// entry returns false at once. A null array throws on Length.
        /// </summary>
        public static bool ZeroDistanceArray(int[] aDistances)
        {
            var result = false;
            for (int i = 0; i <= aDistances.Length - 1; i++)
            {
                if (aDistances[i] != 0)
                {
                    return result;
                }
            }

            result = true;
            return result;
        }

        /// <summary>
        /// The newest vertex sits at Segments[PointCount], so the array is used one past the count;
        /// appending increments PointCount and then writes that slot.
        /// </summary>
        public static void AddPolyPoint(ref PolygonalShape poly, int ax, int ay)
        {
            // When the last two segments are lines and the new point continues their vertical or
            // horizontal run, the last vertex is slid instead of a new one added, e.g. vertices
            // (0,0), (0,5) plus (0,9) leave (0,0), (0,9).
            if (poly.PointCount > 0
                && poly.Segments[poly.PointCount - 1].Kind == RT_PCB.TPolySegmentType.ePolySegmentLine
                && poly.Segments[poly.PointCount].Kind == RT_PCB.TPolySegmentType.ePolySegmentLine)
            {
                if (ax == poly.Segments[poly.PointCount].vx
                    && ax == poly.Segments[poly.PointCount - 1].vx)
                {
                    // Copied out, changed and stored back so the edit reaches the array element.
                    var lastSegment = poly.Segments[poly.PointCount];
                    lastSegment.vy = ay;
                    poly.Segments[poly.PointCount] = lastSegment;
                    return;
                }

                if (ay == poly.Segments[poly.PointCount].vy
                    && ay == poly.Segments[poly.PointCount - 1].vy)
                {
                    var lastSegment = poly.Segments[poly.PointCount];
                    lastSegment.vx = ax;
                    poly.Segments[poly.PointCount] = lastSegment;
                    return;
                }
            }

            // Only the coordinates are set on the appended vertex; its Kind is whatever the new
            // slot already holds.
            poly.IncrementPointCount();
            var tempPoly = poly.Segments[poly.PointCount];
            tempPoly.vx = ax;
            tempPoly.vy = ay;
            poly.Segments[poly.PointCount] = tempPoly;
        }

        /// <summary>
        /// Wraps by whole turns into [0, 360): 720 becomes 0 and -450 becomes 270, with one loop
        /// pass per turn removed.
        /// </summary>
        internal static void NormalizeAngle(ref double angle)
        {
            while (angle >= 360.0)
            {
                angle -= 360.0;
            }

            while (angle < 0.0)
            {
                angle += 360.0;
            }
        }
    }
}
