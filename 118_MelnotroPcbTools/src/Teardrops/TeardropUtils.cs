/*
 * Static geometry helpers for building teardrop shapes on a PCB, with no shared state between
 * calls. They sample a quadratic Bézier into rounded integer vertices and convert tracks, arcs and
 * polygons into line, arc and point records. They also hit-test points against tracks, arcs, pads
 * and vias, and intersect lines, circles and arcs. Control points come from the track line shifted
 * to pass through an origin point, intersected with a tangent or a polygon edge. When that
 * intersection is missing or out of place, they fall back to the midpoint of the origin and entry
 * points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PolygonClipper;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using static Melnotro.Pcb.Common.BaseGeometry;
using static Melnotro.Pcb.Common.RT_Geometry;
using static RT_PCB.RT_GeometryUtils;
using PolygonClipper_intf;

namespace Melnotro.Pcb.Tools.Teardrops
{
    public static class TeardropUtils
    {
        /// <summary>
        /// Callback fed by IterateOnQuadraticCurve; every point passed is already rounded to whole
        /// units, and the second argument is always false there.
        /// </summary>
        public delegate void TIteratePointProc(TPoint2D point, bool skipClosingVertex);

        /// <summary>
        /// Bernstein form of one coordinate of a quadratic Bézier: (1-t)²p0 + 2t(1-t)p1 + t²p2. For
        /// t = 0.5, p0 = 0, p1 = 10, p2 = 0 this gives 0.25·0 + 0.5·10 + 0.25·0 = 5, so the curve
        /// reaches only halfway to the control value.
        /// </summary>
        public static double QuadraticCurve(double t, double p0, double p1, double p2)
        {
            double tInvert = 1 - t;
            return (tInvert * tInvert) * p0 + (2 * t * tInvert) * p1 + (t * t) * p2;
        }

        /// <summary>
        /// Emits a polyline approximation of the Bézier P0-P1-P2 through aPointProc, skipping
        /// samples that barely change direction. aStep must be positive: with zero or a negative
        /// step u never passes 1 and the loop does not end.
        /// </summary>
        public static void IterateOnQuadraticCurve(GeoPointType aPoint0, GeoPointType aPoint1, GeoPointType aPoint2,
            double aStep, TIteratePointProc aPointProc)
        {
            GeoPointType extruded = default(GeoPointType);
            GeoPointType last = default(GeoPointType);

            // Rounds with Math.Round's default to-even rule (2.5 becomes 2), but remembers the
            // unrounded point in last so that later direction tests are not skewed by rounding.
            void Add(GeoPointType p)
            {
                aPointProc(new TPoint2D() { x = System.Math.Round(p.x), y = System.Math.Round(p.y) }, false);
                last = p;
            }

            Add(aPoint0);
            // The first reference direction is the chord P0→P2, not the curve's start tangent, so
            // the first sample is emitted only if its direction differs enough from the chord.
            GeoPointType prevNormal = (aPoint2 - aPoint0).Normal();
            // Repeated floating-point addition may leave u just below or above 1 at the end, so u
            // = 1 itself is not guaranteed to be sampled; the explicit final Add covers that.
            for (double u = aStep; u <= 1; u += aStep)
            {
                extruded.x = QuadraticCurve(u, aPoint0.x, aPoint1.x, aPoint2.x);
                extruded.y = QuadraticCurve(u, aPoint0.y, aPoint1.y, aPoint2.y);
                // Direction from the last emitted point to the candidate; Normal() yields a unit
                // vector here, as the dot-product test against a value near 1 relies on.
                var nextNormal = (extruded - last).Normal();
                // A dot product of unit vectors below this threshold means the direction turned by
                // more than a small fixed angle, so the candidate becomes a vertex; otherwise it
                // is dropped as nearly collinear.
                if (prevNormal.Dot(nextNormal) < 0.99862953475)
                {
                    prevNormal = nextNormal;
                    Add(extruded);
                }
            }

            // Guarantees the curve ends exactly at P2 without emitting it twice when the last
            // sample already landed on it.
            if (last != aPoint2)
                Add(aPoint2);
        }

        public static GeoPointType GeoPoint(int aX, int aY) =>
            new GeoPointType() { x = aX, y = aY };

        public static GeoPointType GeoPoint(double aX, double aY) =>
            new GeoPointType() { x = aX, y = aY };

        public static GeoPointType GeoPoint(RT_PCB.TCoordPoint aPoint) =>
            new GeoPointType() { x = aPoint.x, y = aPoint.y };


        public static GeoPointType GeoPoint(TPoint2D aVertex) =>
            new GeoPointType() { x = aVertex.x, y = aVertex.y };

        /// <summary>
        /// Midpoint; this is the fallback control point used by both GetControlPoint overloads and
        /// GetPolygonBezierControlPoints.
        /// </summary>
        public static GeoPointType GetPointBetween(GeoPointType aPoint1, GeoPointType aPoint2) =>
            (aPoint1 + aPoint2) * 0.5;

        /// <summary>
        /// Only aLine2.P1 is read, so callers must set it first; P2 becomes P1 plus the vector
        /// Normal computes for aLine1 with length argument 1, which callers use as a direction
        /// perpendicular to aLine1.
        /// </summary>
        public static void PerpendicularLine(LineType aLine1, ref LineType aLine2)
        {
            GeoPointType normalPoint = default(GeoPointType);
            
            Normal(aLine1.x1, aLine1.y1,
                aLine1.x2, aLine1.y2,
                1,
                ref normalPoint.x,
                ref normalPoint.y,
                true);
            aLine2.P2 = aLine2.P1 + normalPoint;
        }

        /// <summary>
        /// Foot of the perpendicular from aPoint onto aLine, found by intersecting aLine with a
        /// perpendicular through aPoint.
        /// </summary>
        public static bool TryGetPointProjectionOnLine(GeoPointType aPoint, LineType aLine, bool aSegmentOnly,
            out GeoPointType aProjection)
        {
            LineType perpendicularLine = default(LineType);
            bool collision = false;
            aProjection = default(GeoPointType);

            perpendicularLine.P1 = aPoint;
            PerpendicularLine(aLine, ref perpendicularLine);
            // The false argument is passed for both projection and shift; the lines are treated as
            // unbounded here and the segment test is done separately below.
            LineLineInt(aLine, perpendicularLine, false, ref aProjection, ref collision);
            
            // With aSegmentOnly the projection must also lie on the segment within a tolerance of
            // 100 units, otherwise the result is false even though aProjection is filled.
            if (collision && aSegmentOnly)
                collision = CheckPointOnLine(aProjection.x, aProjection.y,
                    aLine.x1, aLine.y1,
                    aLine.x2, aLine.y2,
                    100);

            return collision;
        }

        /// <summary>
        /// Translates aOriginalLine so that it passes through aMoveToPoint while keeping its
        /// direction. Example: line (0,0)-(10,0) and point (5,3) give foot (5,0), offset (0,3),
        /// result (0,3)-(10,3).
        /// </summary>
        public static LineType ParallelShiftLine(LineType aOriginalLine, GeoPointType aMoveToPoint)
        {
            LineType perpendicularLine = default(LineType);
            GeoPointType vectorLine = default(GeoPointType);
            GeoPointType crossPoint = default(GeoPointType);
            bool collision = false;
            LineType result = default(LineType);

            perpendicularLine.P1 = aMoveToPoint;
            PerpendicularLine(aOriginalLine, ref perpendicularLine);
            LineLineInt(perpendicularLine, aOriginalLine, false, ref crossPoint, ref collision);
            // If the perpendicular does not meet the line, the original line is returned
            // unshifted.
            if (!collision)
                return aOriginalLine;

            vectorLine.x = aMoveToPoint.x - crossPoint.x;
            vectorLine.y = aMoveToPoint.y - crossPoint.y;

            result.x1 = aOriginalLine.x1 + vectorLine.x;
            result.y1 = aOriginalLine.y1 + vectorLine.y;
            result.x2 = aOriginalLine.x2 + vectorLine.x;
            result.y2 = aOriginalLine.y2 + vectorLine.y;
            return result;
        }

        /// <summary>
        /// Moves aPointToMove aDistance along the straight line to aTargetPoint. From (0,0) toward
        /// (10,0): distance 4 gives (4,0); distance 15 gives (10,0) with aStrictTarget, or (15,0)
        /// without it.
        /// </summary>
        public static void MovePointTowardsAnother(ref GeoPointType aPointToMove, GeoPointType aTargetPoint,
            double aDistance, bool aStrictTarget = true)
        {
            GeoPointType vector = aTargetPoint - aPointToMove;
            // The 1e-8 floor avoids division by zero when the points coincide; the vector is then
            // zero, so a non-strict move leaves the point unchanged.
            double diff = System.Math.Max(0.00000001, vector.Length());
            if (aStrictTarget && aDistance > diff)
            {
                aPointToMove = aTargetPoint;
                return;
            }

            aPointToMove = aPointToMove + vector * (aDistance / diff);
        }

        /// <summary>
        /// Slides aPointToMove along the arc by an arc length of aDistance, in the rotational sense
        /// that leads from aAwayFromPoint to the point, and clamps the move to the arc's angular
        /// span.
        /// </summary>
        public static void MovePointAwayFromPoint(ref GeoPointType aPointToMove, ThinArcType aArc,
            GeoPointType aAwayFromPoint, double aDistance)
        {
            // A zero radius would divide by zero in the degree conversion below, so the point is
            // left where it is.
            if (aArc.Radius == 0)
                return;

            GeoPointType arcCenter = GeoPoint(aArc.Cx, aArc.Cy);
            // The sign of the cross product picks the turning direction; a zero cross product, for
            // collinear points, gives a zero move.
            double deltaAngle = System.Math.Sign((aAwayFromPoint - arcCenter).Cross(aPointToMove - arcCenter)) * 180 * aDistance;
            // Converts arc length to degrees: 180·d/(πR). For R = 1000 and d = 50 this is about
            // 2.86°.
            deltaAngle /= (aArc.Radius * System.Math.PI);
                
            double totalAngle = aArc.Angle2 - aArc.Angle1;
            NormalizeAngle(ref totalAngle);

            double endAngle1 = aArc.Angle1 + totalAngle;

            // Angle of the point measured against the reference point (Cx+1, Cy), which lies one
            // unit along +x from the centre.
            double pointAngle = SafeAngleBetweenPoints(GeoPoint(aArc.Cx + 1, aArc.Cy), arcCenter, aPointToMove);
            // Lifts the point's angle by 360 when it is below Angle1 so that it can be compared
            // with the range Angle1..Angle1+span.
            if (pointAngle < aArc.Angle1)
                pointAngle += 360;
            double finalPointAngle = pointAngle + deltaAngle;

            // Clamps so that the rotated point stays between the arc's start angle and start plus
            // normalized span.
            if (finalPointAngle < aArc.Angle1)
                deltaAngle = aArc.Angle1 - pointAngle;
            else
            if (finalPointAngle > endAngle1)
                deltaAngle = endAngle1 - pointAngle;

            // The rotation runs on integer coordinates around a rounded centre, so the returned
            // point always has whole-number coordinates.
            int fx = (int)System.Math.Round(aPointToMove.x);
            int fy = (int)System.Math.Round(aPointToMove.y);
            RotateCoordsAroundXY(ref fx, ref fy, 
                (int)System.Math.Round(aArc.Cx), 
                (int)System.Math.Round(aArc.Cy), 
                deltaAngle);

            aPointToMove = GeoPoint(fx, fy);
        }

        /// <summary>
        /// Moves the point along the line, away from aAwayFromPoint, by up to aDistance without
        /// passing the endpoint it heads toward.
        /// </summary>
        public static void MovePointAwayFromPoint(ref GeoPointType aPointToMove, LineType line, GeoPointType aAwayFromPoint, double aDistance)
        {
            // Unit direction from P2 toward P1.
            GeoPointType normal1 = (line.P1 - line.P2).Normal();
            // A positive sign means the point lies on the P1 side of aAwayFromPoint, so it moves
            // toward P1; a zero sign leaves it in place.
            int sign = System.Math.Sign(normal1.Dot(aPointToMove - aAwayFromPoint));
            // Distance to the endpoint it moves toward caps the step. Example: P1 = (0,0), P2 =
            // (100,0), point (50,0), away (60,0), distance 20: the sign is +1, the cap is 50, and
            // the result is (30,0).
            double borderDist = aPointToMove.Dist(sign > 0 ? line.P1 : line.P2);
            borderDist = System.Math.Min(aDistance, borderDist);
            aPointToMove = aPointToMove + (normal1 * (sign * borderDist));
        }

        /// <summary>
        /// Возвращает угол с ориентацией в направлении aPoint1 -> aPoint2
        /// </summary>
        public static double SignedAngleBetweenPoints(GeoPointType aPoint1, GeoPointType aCommonPoint, GeoPointType aPoint2)
        {
            // The magnitude comes from SafeAngleBetweenPoints and the sign from the cross product
            // of P1→P2 with P1→common. Collinear points give a sign of 0 and so a zero result.
            double angle = SafeAngleBetweenPoints(aPoint1, aCommonPoint, aPoint2);
            GeoPointType v1 = GetVector(aPoint1, aPoint2);
            GeoPointType v2 = GetVector(aPoint1, aCommonPoint);
            return angle * System.Math.Sign(v1.Cross(v2));
        }

        /// <summary>
        /// Arc length for the angle at the arc centre between the two points: πR·angle/180. For R =
        /// 1000 and 90° this is about 1570.8.
        /// </summary>
        public static double GetDistanceOnArc(GeoPointType aPoint1, GeoPointType aPoint2, ThinArcType aArc)
        {
            double angle = SafeAngleBetweenPoints(aPoint1, GeoPoint(aArc.Cx, aArc.Cy), aPoint2);
            return System.Math.PI * aArc.Radius * angle / 180.0;
        }

        /// <summary>
        /// Offsets a point on the track centreline sideways by half the track width to the two
        /// track edges. For a horizontal track of width 20, the direction (1,0) becomes (0,1)·10,
        /// so the side points lie 10 above and below.
        /// </summary>
        public static void GetTrackSideOriginalPoints(LineType aTrackLine, int aTrackWidth, GeoPointType aSourceOriginalPoint,
            out GeoPointType aSideOriginalPoint1, out GeoPointType aSideOriginalPoint2)
        {
            GeoPointType deltaPoint = (aTrackLine.P2 - aTrackLine.P1).Normal();
            // (-y, x) turns the unit track direction by 90°.
            deltaPoint = GeoPoint(-deltaPoint.y, deltaPoint.x) * (aTrackWidth * 0.5);
            aSideOriginalPoint1 = aSourceOriginalPoint + deltaPoint;
            aSideOriginalPoint2 = aSourceOriginalPoint - deltaPoint;
        }

        public static void GetArcSideOriginalPoints(ThinArcType aArc, int aArcWidth, GeoPointType aSourceOriginalPoint,
            out GeoPointType aSideOriginalPoint1, out GeoPointType aSideOriginalPoint2)
        {
            // The offset is radial, so side point 1 lies at radius plus half width and side point
            // 2 at radius minus half width.
            GeoPointType deltaPoint = (aSourceOriginalPoint - GeoPoint(aArc.Cx, aArc.Cy)).Normal() * (aArcWidth * 0.5);
            aSideOriginalPoint1 = aSourceOriginalPoint + deltaPoint;
            aSideOriginalPoint2 = aSourceOriginalPoint - deltaPoint;
        }

        public static double GetAngleFromPoints(GeoPointType aPoint, GeoPointType aCenter)
        {
            return BaseGeometry.GetAngleFromPoints(aPoint.x, aPoint.y, aCenter.x, aCenter.y);
        }

        public static double GetClockwiseAngleBetweenPoints(GeoPointType aPoint1, GeoPointType aCenter, GeoPointType aPoint2)
        {
            // The angle of point 1 minus the angle of point 2 about the centre, brought into
            // NormalizeAngle's range.
            double angle = GetAngleFromPoints(aPoint1, aCenter) - GetAngleFromPoints(aPoint2, aCenter);
            NormalizeAngle(ref angle);
            return angle;
        }

        public static void AddContourPoint(IContour aContour, GeoPointType aPoint)
        {
            // Coordinates are rounded with Math.Round's to-even rule before the vertex is added as
            // a non-closing vertex.
            aContour.AddVertex(
                (TPoint2D)Point2D(System.Math.Round(aPoint.x), System.Math.Round(aPoint.y)),
                false); // IsClosingVertex
        }

        public static bool CheckParallelVector(GeoPointType aVector1, GeoPointType aVector2)
        {
            // Only the signed cross product is compared with 0.0001; no length normalization is
            // applied, so the threshold depends on the vectors' magnitudes.
            return aVector1.Cross(aVector2) < 0.0001d;
        }

        public static GeoPointType GetVector(LineType aLine)
        {
            return aLine.P2 - aLine.P1;
        }

        public static GeoPointType GetVector(GeoPointType aPoint1, GeoPointType aPoint2)
        {
            return aPoint2 - aPoint1;
        }
        /// <summary>
        /// With aWithTolerance the check defers to GeoPointType's == operator; without it both
        /// coordinates must match exactly.
        /// </summary>
        public static bool CheckSamePoint(this GeoPointType aPoint1, GeoPointType aPoint2, bool aWithTolerance = true)
        {
            return aWithTolerance
                ? aPoint1 == aPoint2
                : (aPoint1.x == aPoint2.x) && (aPoint1.y == aPoint2.y);
        }

        public static bool PointInTrack(int aX, int aY, Track aTrack)
        {
            // Hit when the distance to the centreline is under half the width plus a fixed margin
            // of 100 units. For width 200 the limit is 200.
            return PointToLineDist(aX, aY, aTrack.x1, aTrack.y1, aTrack.x2, aTrack.y2) < (int)aTrack.Width * 0.5 + 100;
        }

        public static bool PointInArc(int aX, int aY, Arc aArc)
        {
            // Builds a ThinArcType from the board arc; ArcPnts completes the record before
            // CheckPointOnArc uses it, with half the line width plus 10 as tolerance.
            ThinArcType arc = default(ThinArcType);
            arc.Cx = aArc.x;
            arc.Cy = aArc.y;
            arc.Radius = aArc.Radius;
            arc.Angle1 = aArc.Angle1;
            arc.Angle2 = aArc.Angle2;
            ArcPnts(ref arc);
            return CheckPointOnArc(aX, aY, arc, aArc.LineWidth / 2.0 + 10);
        }

        public static bool PointInCircle(int aX, int aY, CircleType aCircle)
        {
            // Inclusive: a point exactly at the radius counts as inside.
            return LineDistance(aCircle.Cx, aCircle.Cy, aX, aY) <= aCircle.Radius;
        }

        /// <summary>
        /// Only tracks and arcs can be hit; any other primitive returns false.
        /// </summary>
        public static bool PointInTrackOrArc(int aX, int aY, Primitive aTrackOrArc)
        {
            switch (aTrackOrArc)
            {
                case Track t:
                    return PointInTrack(aX, aY, t);

                case Arc a:
                    return PointInArc(aX, aY, a);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Layer-specific hit test. Vias and round pads with equal X and Y sizes are tested as
        /// circles, and rounded pads with unequal sizes as a stadium (rectangle plus two end
        /// circles). Any other pad shape returns false.
        /// </summary>
        public static bool PointInPadOrVia(int aX, int aY, Primitive aPadOrVia, RT_PCB.TV7_LayerWrapper aLayer)
        {
            if (aPadOrVia.ObjectID != RT_PCB.TObjectId.ePadObject && aPadOrVia.ObjectID != RT_PCB.TObjectId.eViaObject)
                return false;

            CircleType vc = default(CircleType);
            GeoPointType vp = default(GeoPointType);

            bool result = false;

            Pad p = null;
            RT_PCB.TShape shape = default(RT_PCB.TShape);
            int xsize = 0;
            int ysize = 0;

            if (aPadOrVia.ObjectID == RT_PCB.TObjectId.ePadObject)
            {
                p = (Pad)aPadOrVia;
                shape = p.ShapeOnLayer[aLayer];
                xsize = p.XSizeOnLayer[aLayer];
                ysize = p.YSizeOnLayer[aLayer];
            }

            // A via always takes this branch, so p, which stays null for vias, is only
            // dereferenced in the pad-only branch below.
            if (aPadOrVia.ObjectID == RT_PCB.TObjectId.eViaObject || 
                (aPadOrVia.ObjectID == RT_PCB.TObjectId.ePadObject && shape == RT_PCB.TShape.eRounded && xsize == ysize))
            {
                if (aPadOrVia.ObjectID == RT_PCB.TObjectId.eViaObject)
                {
                    vc.Cx = ((Via)aPadOrVia).x;
                    vc.Cy = ((Via)aPadOrVia).y;
                    // Integer division truncates the radius, so an odd size of 61 gives radius 30.
                    vc.Radius = ((Via)aPadOrVia).SizeOnLayer[aLayer] / 2;
                }
                else
                {
                    vc.Cx = p.x;
                    vc.Cy = p.y;
                    vc.Radius = xsize / 2;
                }

                result = PointInCircle(aX, aY, vc);
            }

            else
            if (shape == RT_PCB.TShape.eRounded)
            {
                // Stadium test. For a 100×60 pad, minSize is 60 and neckLength is 20: a central
                // box 40 long and 60 wide, with end circles of radius 30 at ±20 along the pad's
                // axis.
                int minSize = System.Math.Min(xsize, ysize);
                int neckLength = (System.Math.Max(xsize, ysize) - minSize) / 2;
                double cs = 0.0;
                double sn = 0.0;
                // Transforms the point by the pad's negative rotation so that the box test below
                // can use pad-aligned axes.
                DegreeSinCos(Degrees2Radians(-p.Rotation), ref cs, ref sn);
                vp.x = p.x + sn * (aX - p.x) - cs * (aY - p.y);
                vp.y = p.y + cs * (aX - p.x) + sn * (aY - p.y);

                result = (vp.x >= p.x - neckLength) && (vp.x <= p.x + neckLength) &&
                         (vp.y >= p.y - minSize / 2) && (vp.y <= p.y + minSize / 2);
                if (!result)
                {
                    // If the point is outside the box, the two end-cap circle centres are placed
                    // neckLength along the rotated axis on either side of the pad centre.
                    DegreeSinCos(Degrees2Radians(p.Rotation), ref cs, ref sn);
                    vc.Cx = (long)System.Math.Round(p.x - neckLength * sn);
                    vc.Cy = (long)System.Math.Round(p.y - neckLength * cs);
                    vc.Radius = minSize / 2;
                    result = PointInCircle(aX, aY, vc);
                    if (!result)
                    {
                        vc.Cx = (long)System.Math.Round(p.x + neckLength * sn);
                        vc.Cy = (long)System.Math.Round(p.y + neckLength * cs);
                        result = PointInCircle(aX, aY, vc);
                    }
                }
            }

            return result;
        }

        public static bool VertexInTrackOrArc(TPoint2D aVertex, Primitive aTrackOrArc)
        {
            return PointInTrackOrArc(
                (int)System.Math.Round(aVertex.x),
                (int)System.Math.Round(aVertex.y),
                aTrackOrArc);
        }

        /// <summary>
        /// Returns the width of a track or the line width of an arc, and 0 for any other primitive.
        /// </summary>
        public static int GetTracOrArcWidth(Primitive aTrackOrArc)
        {
            switch (aTrackOrArc)
            {
                case Track t:
                    return (int)t.Width;

                case Arc a:
                    return a.LineWidth;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns an all-default LineType for non-tracks. A positive expansionFactor lengthens
        /// both ends along the track direction by factor·width: with width 100 and factor 0.5, each
        /// end grows by 50.
        /// </summary>
        public static LineType GetLineFromTrack(this Primitive aPrimitive, double expansionFactor = 0)
        {
            LineType result = default(LineType);

            if (!(aPrimitive is Track aTrack))
                return result;

            result.P1 = GeoPoint(aTrack.x1, aTrack.y1);
            result.P2 = GeoPoint(aTrack.x2, aTrack.y2);

            if (expansionFactor > 0)
            {
                GeoPointType adjust = GetVector(result).Normal() * (expansionFactor * (int)aTrack.Width);
                result.P1 -= adjust;
                result.P2 += adjust;
            }

            return result;
        }

        /// <summary>
        /// Copies centre, radius, angles and endpoints of a board arc; non-arcs give an all-default
        /// record.
        /// </summary>
        public static ThinArcType GetThinArcFromArc(this Primitive aPrimitive)
        {
            ThinArcType result = default(ThinArcType);

            if (!(aPrimitive is Arc aArc))
                return result;

            result.Cx = aArc.x;
            result.Cy = aArc.y;
            result.Radius = aArc.Radius;
            result.Angle1 = aArc.Angle1;
            result.Angle2 = aArc.Angle2;
            result.Sx = aArc.Sx;
            result.Sy = aArc.Sy;
            result.Ex = aArc.Ex;
            result.Ey = aArc.Ey;

            return result;
        }

        public static CircleType GetCircleFromThinArc(ThinArcType aThinArc)
        {
            return new CircleType
            {
                Cx = aThinArc.Cx,
                Cy = aThinArc.Cy,
                Radius = aThinArc.Radius
            };
        }

        /// <summary>
        /// Returns the opposite endpoint when aPoint equals one end under ==. If both ends equal
        /// aPoint, P2 is returned; if neither does, the result is false and aOtherPoint stays
        /// default.
        /// </summary>
        public static bool TryGetOtherLinePoint(GeoPointType aPoint, LineType aLine, out GeoPointType aOtherPoint)
        {
            aOtherPoint = default(GeoPointType);

            if (aPoint == aLine.P1)
                aOtherPoint = aLine.P2; else 
            if (aPoint == aLine.P2)
                aOtherPoint = aLine.P1; else 
                return false;

            return true;
        }

        /// <summary>
        /// Intersects the line with the arc's full circle, then drops hits not on the arc within a
        /// tolerance of 100. Survivors are packed so that the first count points are valid.
        /// </summary>
        public static int GetLineAndArcIntersections(LineType aLine, ThinArcType aArc,
            out GeoPointType aIntersectionPoint1, out GeoPointType aIntersectionPoint2)
        {
            CircleType arcCircle = default(CircleType);
            int intersectionSummary = 0;
            aIntersectionPoint1 = default(GeoPointType);
            aIntersectionPoint2 = default(GeoPointType);

            arcCircle.Cx = aArc.Cx;
            arcCircle.Cy = aArc.Cy;
            arcCircle.Radius = aArc.Radius;
            CircleLineInt(arcCircle, aLine, ref intersectionSummary, ref aIntersectionPoint1, ref aIntersectionPoint2, false);
            // Point 2 is checked first so that, if point 1 fails, point 2 can be moved into slot
            // 1. Example: only point 2 on the arc gives point1 = point2 and a count of 1. When
            // both fail the count is 0, and the output values must be ignored.
            if (intersectionSummary == 2)
            {
                if (!CheckPointOnArc(aIntersectionPoint2.x, aIntersectionPoint2.y, aArc, 100))
                    intersectionSummary--;

                if (!CheckPointOnArc(aIntersectionPoint1.x, aIntersectionPoint1.y, aArc, 100))
                {
                    aIntersectionPoint1 = aIntersectionPoint2;
                    intersectionSummary--;
                }
            }
            else
            if ((intersectionSummary == 1) && !CheckPointOnArc(aIntersectionPoint1.x, aIntersectionPoint1.y, aArc, 100))
                intersectionSummary--;

            return intersectionSummary;
        }

        /// <summary>
        /// Same filtering as the line version, applied to circle-circle hits against the arc; only
        /// the first count output points are meaningful.
        /// </summary>
        public static int GetCircleAndArcIntersections(CircleType aCircle, ThinArcType aArc,
            out GeoPointType aIntersectionPoint1, out GeoPointType aIntersectionPoint2)
        {
            CircleType arcCircle = default(CircleType);
            int intersectionSummary = 0;
            aIntersectionPoint1 = default(GeoPointType);
            aIntersectionPoint2 = default(GeoPointType);

            arcCircle.Cx = aArc.Cx;
            arcCircle.Cy = aArc.Cy;
            arcCircle.Radius = aArc.Radius;
            CircleCircleInt(aCircle, arcCircle, ref aIntersectionPoint1, ref aIntersectionPoint2, ref intersectionSummary);
            if (intersectionSummary == 2)
            {
                if (!CheckPointOnArc(aIntersectionPoint2.x, aIntersectionPoint2.y, aArc, 100))
                    intersectionSummary--;

                if (!CheckPointOnArc(aIntersectionPoint1.x, aIntersectionPoint1.y, aArc, 100))
                {
                    aIntersectionPoint1 = aIntersectionPoint2;
                    intersectionSummary--;
                }
            }
            else
            if ((intersectionSummary == 1) && !CheckPointOnArc(aIntersectionPoint1.x, aIntersectionPoint1.y, aArc, 100))
                intersectionSummary--;

            return intersectionSummary;
        }

        /// <summary>
        /// Starts from the hits of arc 1's full circle that already lie on arc 2, then filters them
        /// again against arc 1, so the survivors lie on both arcs.
        /// </summary>
        public static int GetArcAndArcIntersections(ThinArcType aArc1, ThinArcType aArc2,
            out GeoPointType aIntersectionPoint1, out GeoPointType aIntersectionPoint2)
        {
            int intersectionSummary = GetCircleAndArcIntersections(GetCircleFromThinArc(aArc1), aArc2, out aIntersectionPoint1, out aIntersectionPoint2);

            if (intersectionSummary == 2)
            {
                if (!CheckPointOnArc(aIntersectionPoint2.x, aIntersectionPoint2.y, aArc1, 100))
                    intersectionSummary--;

                if (!CheckPointOnArc(aIntersectionPoint1.x, aIntersectionPoint1.y, aArc1, 100))
                {
                    aIntersectionPoint1 = aIntersectionPoint2;
                    intersectionSummary--;
                }
            }
            else
                if ((intersectionSummary == 1) && !CheckPointOnArc(aIntersectionPoint1.x, aIntersectionPoint1.y, aArc1, 100))
                intersectionSummary--;

            return intersectionSummary;
        }

        /// <summary>
        /// Returns a copy of the track with the end on the pad's side moved to the projection of
        /// the cut point. If the projection falls off the segment, or the pad centre cannot be
        /// projected onto it, the copy is returned uncut.
        /// </summary>
        public static Track ShortenTrack(Track aSourceTrack, Pad aPad, int aCutX, int aCutY)
        {
            Track nt = (Track)aSourceTrack.Replicate(RT_PCB.TCopyMode.eCopyMode_RemoveObject);
            LineType trackLine = GetLineFromTrack(aSourceTrack);
            if (!TryGetPointProjectionOnLine(GeoPoint(aCutX, aCutY), trackLine, true, out GeoPointType cutPoint))
                return nt;

            bool cutP2;
            // An endpoint inside the pad is the one that gets replaced. When neither end is
            // inside, P2 is cut if the cut point lies nearer P1 than the pad centre's projection
            // does, that is when the pad is on the P2 side.
            if (PointInPadOrVia(aSourceTrack.x1, aSourceTrack.y1, aPad, aSourceTrack.Layer))
                cutP2 = false; else 
                
            if (PointInPadOrVia(aSourceTrack.x2, aSourceTrack.y2, aPad, aSourceTrack.Layer))
                cutP2 = true; else 
            if (TryGetPointProjectionOnLine(GeoPoint(aPad.x, aPad.y), trackLine, true, out GeoPointType cutCenter))
                cutP2 = ((trackLine.P1.DistQ(cutPoint) < trackLine.P1.DistQ(cutCenter)));
            else 
                return nt;

            if (cutP2)
            {
                // The cut point is rounded to whole units because the track stores integer
                // coordinates.
                nt.x2 = (int)System.Math.Round(cutPoint.x);
                nt.y2 = (int)System.Math.Round(cutPoint.y);    
            }
            else
            {
                nt.x1 = (int)System.Math.Round(cutPoint.x);
                nt.y1 = (int)System.Math.Round(cutPoint.y);    
            }

            return nt;
        }

        /// <summary>
        /// Control point for a Bézier from a track point to a circle. The tangent at the entry
        /// point is intersected with the track line shifted through the original point. Example:
        /// shifted line y = 0, centre (100,50), entry (100,0): the tangent is horizontal, so there
        /// is no intersection, and the midpoint (50,0) is used.
        /// </summary>
        public static GeoPointType GetControlPoint(LineType aTrackLine, GeoPointType aOriginalPointOnTrack,
            GeoPointType aEntryPointOnCircle, CircleType aCircle)
        {
            LineType controlPointLine1 = default(LineType);
            LineType controlPointLine2 = default(LineType);
            bool collision = false;
            GeoPointType result = default(GeoPointType);
            GeoPointType circleCenter = GeoPoint(aCircle.Cx, aCircle.Cy);

            LineType parallelTrackLine = ParallelShiftLine(aTrackLine, aOriginalPointOnTrack);
            controlPointLine1.P1 = aEntryPointOnCircle;
            controlPointLine2.P1 = aEntryPointOnCircle;
            controlPointLine2.P2 = circleCenter;
            // controlPointLine2 runs from the entry point to the centre, so its perpendicular
            // through the entry point is the tangent when the entry point lies on the circle.
            PerpendicularLine(controlPointLine2, ref controlPointLine1);
            
            LineLineInt(controlPointLine1, parallelTrackLine, false, ref result, ref collision);
            // The midpoint fallback is also used when the intersection is at least as far (squared
            // distance) from the original point as the entry point is.
            if (!collision || (aOriginalPointOnTrack.DistQ(result) >= aOriginalPointOnTrack.DistQ(aEntryPointOnCircle)))
                result = GetPointBetween(aOriginalPointOnTrack, aEntryPointOnCircle);

            return result;
        }

        /// <summary>
        /// For an arc track, the tangent to the arc at the original point stands in for the track
        /// line, and the line overload does the rest.
        /// </summary>
        public static GeoPointType GetControlPoint(ThinArcType aArc, GeoPointType aOriginalPointOnTrack,
            GeoPointType aEntryPointOnCircle, CircleType aCircle)
        {
            LineType line1 = default(LineType);
            LineType line2 = default(LineType);

            GeoPointType arcCenter = GeoPoint(aArc.Cx, aArc.Cy);
            line1.P1 = aOriginalPointOnTrack;
            line1.P2 = arcCenter;

            line2.P1 = aOriginalPointOnTrack;
            PerpendicularLine(line1, ref line2);

            return GetControlPoint(line2, aOriginalPointOnTrack, aEntryPointOnCircle, aCircle);
        }

        /// <summary>
        /// Returns the vertices of the first contour whose GetHole() is 0, and ignores all others.
        /// A null polygon gives null, and a polygon with no such contour gives an empty list.
        /// </summary>
        public static List<GeoPointType> PolygonToPointList(Polygon aPolygon)
        {
            if (aPolygon == null)
                return null;

            var result = new List<GeoPointType>();

            int count = aPolygon.Count();
            for (int i = 0; i < count; i++)
            {
                Contour contour = aPolygon.GetContour(i);
                if (contour.GetHole() == 0)
                {
                    int contourCount = contour.Count();
                    result.Capacity = contourCount;
                    for (int j = 0; j < contourCount; j++)
                        result.Add(GeoPoint(contour.GetVertex(j)));

                    break;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Closed edge list of the first non-hole contour, including the edge from the last vertex
        /// back to the first. n vertices give n edges, and a single vertex gives one zero-length
        /// edge.
        /// </summary>
        public static List<LineType> PolygonToLineList(Polygon aPolygon)
        {
            LineType line = default(LineType);

            if (aPolygon == null)
                return null;

            var result = new List<LineType>();

            int count = aPolygon.Count();
            for (int i = 0; i < count; i++)
            {
                Contour contour = aPolygon.GetContour(i);
                if (contour.GetHole() == 0)
                {
                    int contourCount = contour.Count();
                    result.Capacity = contourCount + 1;
                    if (contourCount <= 0)
                        break;

                    line.P1 = GeoPoint(contour.GetVertex(0));
                    for (int j = 1; j < contourCount; j++)
                    {
                        line.P2 = GeoPoint(contour.GetVertex(j));
                        result.Add(line);
                        line.P1 = line.P2;
                    }
                   
                    line.P2 = GeoPoint(contour.GetVertex(0));
                    result.Add(line);

                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Picks one polygon vertex on each side of the direction from the collision point to the
        /// origin. On each side it keeps the vertex whose direction toward the origin has the
        /// smallest dot product with that direction.
        /// </summary>
        public static void GetPolygonEntryPoints(List<GeoPointType> aPolygonPoints, GeoPointType aTrackCollisionPoint,
            GeoPointType aOriginPoint, out GeoPointType aEntryPoint1, out GeoPointType aEntryPoint2)
        {
            aEntryPoint1 = default(GeoPointType);
            aEntryPoint2 = default(GeoPointType);
            // Degenerate inputs: fewer than two points give the origin twice; exactly two points
            // are returned as they are, without any side test.
            if (aPolygonPoints.Count < 2)
            {
                aEntryPoint1 = aOriginPoint; aEntryPoint2 = aOriginPoint;
                return;
            }

            if (aPolygonPoints.Count == 2)
            {
                aEntryPoint1 = aPolygonPoints[0]; aEntryPoint2 = aPolygonPoints[1];
                return;
            }

            double maxDot1 = double.MaxValue;
            double maxDot2 = double.MaxValue;

            // Both vectors point toward the origin and are normalized, so each dot product is the
            // cosine of the angle between them.
            GeoPointType originTVector = GetVector(aTrackCollisionPoint, aOriginPoint).Normal();
            int count = aPolygonPoints.Count;
            for (int i = 0; i < count; i++)
            {
                GeoPointType vector = GetVector(aPolygonPoints[i], aOriginPoint).Normal();
                double dot = originTVector.Dot(vector);

                // with A = originTVector and B = vector,
                // a positive cross product means B (aEntryPoint1) is next to A in CCW order
                if (originTVector.Cross(vector) > 0)
                {
                    if (dot < maxDot1)
                    {
                        maxDot1 = dot;
                        aEntryPoint1 = aPolygonPoints[i];
                    }
                }
                else
                {
                    if (dot < maxDot2)
                    {
                        maxDot2 = dot;
                        aEntryPoint2 = aPolygonPoints[i];
                    }
                }
            }
        }

        /// <summary>
        /// Computes two Bézier control points, one per track side, where each side's parallel track
        /// line meets the polygon edge at that side's entry point. Outputs that fail the checks
        /// fall back to the entry-origin midpoints.
        /// </summary>
        public static void GetPolygonBezierControlPoints(
            List<LineType> aPolygonEdgeList,
            LineType aTrackLine,
            GeoPointType aOriginPoint1,
            GeoPointType aOriginPoint2,
            GeoPointType aEntryPoint1,
            GeoPointType aEntryPoint2,
            LineType aEntryEdge1, LineType aEntryEdge2,
            out GeoPointType aControlPoint1,
            out GeoPointType aControlPoint2)
        {
            bool collision = false;
            LineType entryEdge1 = default(LineType);
            LineType entryEdge2 = default(LineType);
            GeoPointType crossPoint = default(GeoPointType);
            
            aControlPoint1 = default(GeoPointType);
            aControlPoint2 = default(GeoPointType);
            // Each parallel line is the track line shifted to pass through that side's origin
            // point.
            LineType parallelTrackLine1 = ParallelShiftLine(aTrackLine, aOriginPoint1);
            LineType parallelTrackLine2 = ParallelShiftLine(aTrackLine, aOriginPoint2);

            double maxDist1 = double.MaxValue;
            double maxDist2 = double.MaxValue;

            // A NaN x1 marks an entry edge as not supplied; the segment between the two entry
            // points is then the default edge for that side.
            if (double.IsNaN(aEntryEdge1.x1))
            {
                entryEdge1.P1 = aEntryPoint1;
                entryEdge1.P2 = aEntryPoint2;
            }
            else
                entryEdge1 = aEntryEdge1;

            if (double.IsNaN(aEntryEdge2.x1))
            {
                entryEdge2.P1 = aEntryPoint1;
                entryEdge2.P2 = aEntryPoint2;
            }
            else
                entryEdge2 = aEntryEdge2;

            foreach (LineType line in aPolygonEdgeList)
            {
                double newDist;

                // Only edges that share an endpoint exactly with the entry point are candidates.
                // Among those, the edge whose intersection with the parallel line lies nearest the
                // entry point replaces the default.
                if (CheckSamePoint(line.P1, aEntryPoint1, false) || CheckSamePoint(line.P2, aEntryPoint1, false))
                {
                    LineLineInt(line, parallelTrackLine1, false,
                        ref crossPoint,
                        ref collision);
                    if (collision)
                    {
                        newDist = crossPoint.Dist(aEntryPoint1);
                        if (newDist < maxDist1)
                        {
                            maxDist1 = newDist;
                            entryEdge1 = line;
                        }
                    }
                }

                if (CheckSamePoint(line.P1, aEntryPoint2, false) || CheckSamePoint(line.P2, aEntryPoint2, false))
                {
                    LineLineInt(line, parallelTrackLine2, false,
                        ref crossPoint,
                        ref collision);
                    if (collision)
                    {
                        newDist = crossPoint.Dist(aEntryPoint2);
                        if (newDist < maxDist2)
                        {
                            maxDist2 = newDist;
                            entryEdge2 = line;
                        }
                    }
                }
            }

            // The quadrilateral origin1-entry1-entry2-origin2 bounds where a control point may
            // sit.
            TPoint2D[] polygon2d = GetPolygon2D(new []{aOriginPoint1, aEntryPoint1, aEntryPoint2, aOriginPoint2});

            LineLineInt(entryEdge1, parallelTrackLine1, false,
                ref aControlPoint1,
                ref collision);
            // A missing intersection, or one outside the quadrilateral and more than 10 units from
            // its border, is replaced by the midpoint of that side's entry and origin points.
            if (!collision || 
                  (!PointInPolygon(aControlPoint1.x, aControlPoint1.y, polygon2d) && 
                   !PointOnPolygon(aControlPoint1.x, aControlPoint1.y, polygon2d, 10)))
                aControlPoint1 = GetPointBetween(aEntryPoint1, aOriginPoint1);

            LineLineInt(entryEdge2, parallelTrackLine2, false,
                ref aControlPoint2,
                ref collision);
            if (!collision ||
                  (!PointInPolygon(aControlPoint2.x, aControlPoint2.y, polygon2d) && 
                   !PointOnPolygon(aControlPoint2.x, aControlPoint2.y, polygon2d, 10)))
                aControlPoint2 = GetPointBetween(aEntryPoint2, aOriginPoint2);
        }

        /// <summary>
        /// Copies the coordinates into TPoint2D values in the same order, without rounding, for the
        /// point-in-polygon tests.
        /// </summary>
        private static TPoint2D[] GetPolygon2D(GeoPointType[] inputPoints)
        {
            TPoint2D[] polygon2d = new TPoint2D[inputPoints.Length];
            for (int i = 0; i <= inputPoints.Length - 1; i++)
                polygon2d[i] = new TPoint2D() { x = inputPoints[i].x, y = inputPoints[i].y };
            return polygon2d;
        }

    }
}
