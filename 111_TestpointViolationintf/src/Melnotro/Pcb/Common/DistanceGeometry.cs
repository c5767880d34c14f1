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
