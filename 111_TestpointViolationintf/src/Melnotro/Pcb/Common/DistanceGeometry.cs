using System.Runtime.InteropServices;
using RT_PCB;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// Distance geometry on board coordinates. Declared here rather than in Melnotro.Pcb.Common's
    /// own project: its arc holds the host's coordinate points (TCoordPointWrapper, part 060),
    /// which that project sits below.
    /// </summary>
    public static class DistanceGeometry
    {
        /// <summary>
        /// An arc in board coordinates: centre, start and end points, radius, angles in degrees.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TLowArc
        {
            public TCoordPointWrapper CenPt;
            public TCoordPointWrapper StartPt;
            public TCoordPointWrapper EndPt;
            public int Radius;
            public double Angle1;
            public double Angle2;

            /// <summary>
            /// The centre's coordinates.
            /// </summary>
            public int xC { get => CenPt.x; set => CenPt.x = value; }
            public int yC { get => CenPt.y; set => CenPt.y = value; }
        }

        public static double DistPointPoint(double x1, double y1, double x2, double y2)
            => System.Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

        public static double DistPointPoint(TCoordPointWrapper p1, TCoordPointWrapper p2)
            => DistPointPoint(p1.x, p1.y, p2.x, p2.y);

        /// <summary>
        /// The distance from a point to a segment; the nearest points on both sides (the point
        /// itself and the one on the segment) come back.
        /// </summary>
        public static double GetClosestPoints_BetweenPointAndSegment(TCoordPointWrapper aPoint, TCoordPointWrapper aStart, TCoordPointWrapper aEnd, ref TCoordPointWrapper aPointSide, ref TCoordPointWrapper aSegmentSide)
        {
            double dx = aEnd.x - aStart.x, dy = aEnd.y - aStart.y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((aPoint.x - aStart.x) * dx + (aPoint.y - aStart.y) * dy) / len));
            aPointSide = aPoint;
            aSegmentSide = new TCoordPointWrapper { x = (int)System.Math.Round(aStart.x + t * dx), y = (int)System.Math.Round(aStart.y + t * dy) };
            return DistPointPoint(aStart.x + t * dx, aStart.y + t * dy, aPoint.x, aPoint.y);
        }

        /// <summary>
        /// The distance from a point to an arc (counter-clockwise from Angle1 to Angle2): to the
        /// circle where the point's direction lies on the arc, else to the nearer end.
        /// </summary>
        public static double GetClosestPoints_BetweenPointAndArc(TCoordPointWrapper aPoint, ref TLowArc aArc, ref TCoordPointWrapper aPointSide, ref TCoordPointWrapper aArcSide)
        {
            aPointSide = aPoint;
            double angle = System.Math.Atan2(aPoint.y - aArc.yC, aPoint.x - aArc.xC) * 180 / System.Math.PI;
            double a1 = Norm(aArc.Angle1), a2 = Norm(aArc.Angle2), a = Norm(angle);
            bool onArc = a1 <= a2 ? a >= a1 && a <= a2 : a >= a1 || a <= a2;
            if (onArc)
            {
                aArcSide = new TCoordPointWrapper
                {
                    x = (int)System.Math.Round(aArc.xC + aArc.Radius * System.Math.Cos(a * System.Math.PI / 180)),
                    y = (int)System.Math.Round(aArc.yC + aArc.Radius * System.Math.Sin(a * System.Math.PI / 180))
                };
                return System.Math.Abs(DistPointPoint(aPoint.x, aPoint.y, aArc.xC, aArc.yC) - aArc.Radius);
            }
            double toStart = DistPointPoint(aPoint, aArc.StartPt), toEnd = DistPointPoint(aPoint, aArc.EndPt);
            aArcSide = toStart <= toEnd ? aArc.StartPt : aArc.EndPt;
            return System.Math.Min(toStart, toEnd);
        }

        /// <summary>
        /// The result of a distance query: worked out, or not for an arc without a radius.
        /// </summary>
        public enum RDistance
        {
            eOKDistance,
            eBadArc
        }

        /// <summary>
        /// The closest points of a segment (aSegmentSide) and an arc (aArcSide). Where they cross,
        /// both are crossing points (the first and the second crossing from aStart on).
        /// </summary>
        public static RDistance GetClosestPoints_BetweenSegAndArc(TCoordPointWrapper aStart, TCoordPointWrapper aEnd, TLowArc aArc, out TCoordPoint aSegmentSide, out TCoordPoint aArcSide)
        {
            aSegmentSide = aStart;
            aArcSide = aArc.StartPt;
            if (aArc.Radius <= 0)
                return RDistance.eBadArc;
            double dx = aEnd.x - aStart.x, dy = aEnd.y - aStart.y, fx = aStart.x - aArc.xC, fy = aStart.y - aArc.yC;
            double a = dx * dx + dy * dy, b = 2 * (fx * dx + fy * dy), c = fx * fx + fy * fy - (double)aArc.Radius * aArc.Radius;
            double disc = b * b - 4 * a * c, a1 = Norm(aArc.Angle1), a2 = Norm(aArc.Angle2);
            var crossings = new System.Collections.Generic.List<TCoordPointWrapper>();
            if (a > 0 && disc >= 0)
                foreach (double t in new[] { (-b - System.Math.Sqrt(disc)) / (2 * a), (-b + System.Math.Sqrt(disc)) / (2 * a) })
                {
                    double x = aStart.x + t * dx, y = aStart.y + t * dy, angle = Norm(System.Math.Atan2(y - aArc.yC, x - aArc.xC) * 180 / System.Math.PI);
                    if (t >= 0 && t <= 1 && (a1 <= a2 ? angle >= a1 && angle <= a2 : angle >= a1 || angle <= a2))
                        crossings.Add(TCoordPointWrapper.FactoryCreate((int)System.Math.Round(x), (int)System.Math.Round(y)));
                }
            if (crossings.Count > 0)
            {
                aSegmentSide = crossings[0];
                aArcSide = crossings[crossings.Count - 1];
                return RDistance.eOKDistance;
            }
            // No crossing: the nearest of the segment's ends to the arc and the arc's ends to the segment.
            double best = double.MaxValue;
            TCoordPointWrapper p1 = default, p2 = default;
            foreach (var end in new[] { aStart, aEnd })
            {
                var d = GetClosestPoints_BetweenPointAndArc(end, ref aArc, ref p1, ref p2);
                if (d < best) { best = d; aSegmentSide = p1; aArcSide = p2; }
            }
            foreach (var end in new[] { aArc.StartPt, aArc.EndPt })
            {
                var d = GetClosestPoints_BetweenPointAndSegment(end, aStart, aEnd, ref p1, ref p2);
                if (d < best) { best = d; aSegmentSide = p2; aArcSide = p1; }
            }
            return RDistance.eOKDistance;
        }

        /// <summary>
        /// The distance (rounded) from a point to a segment.
        /// </summary>
        public static int DistPointSeg(int ax, int ay, int x1, int y1, int x2, int y2)
        {
            TCoordPointWrapper pointSide = default, segmentSide = default;
            return (int)System.Math.Round(GetClosestPoints_BetweenPointAndSegment(new TCoordPointWrapper { x = ax, y = ay }, new TCoordPointWrapper { x = x1, y = y1 }, new TCoordPointWrapper { x = x2, y = y2 }, ref pointSide, ref segmentSide));
        }

        private static double Norm(double angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }
}
