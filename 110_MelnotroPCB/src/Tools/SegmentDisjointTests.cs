using System;
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.Tools
{
    /// <summary>
    /// The contour maker's grouping of segments into generations whose expanded outlines do not
    /// meet: a segment is disjoint from others when it stays more than twice the expansion away
    /// from each of them.
    /// </summary>
    public static class SegmentDisjointTests
    {
        /// <summary>
        /// The arc resolution (in coordinate units) a contour maker uses when given none.
        /// </summary>
        public const int cDefaultArcResolution = 10000;

        private static double Dist(double px, double py, Segment s)
        {
            double dx = s.Pt2.x - s.Pt1.x, dy = s.Pt2.y - s.Pt1.y;
            double len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - s.Pt1.x) * dx + (py - s.Pt1.y) * dy) / len));
            double cx = s.Pt1.x + t * dx - px, cy = s.Pt1.y + t * dy - py;
            return Math.Sqrt(cx * cx + cy * cy);
        }

        private static bool Cross(Segment a, Segment b)
        {
            double d1 = Side(b, a.Pt1.x, a.Pt1.y), d2 = Side(b, a.Pt2.x, a.Pt2.y);
            double d3 = Side(a, b.Pt1.x, b.Pt1.y), d4 = Side(a, b.Pt2.x, b.Pt2.y);
            return d1 * d2 < 0 && d3 * d4 < 0;
        }

        private static double Side(Segment s, double px, double py) => (double)(s.Pt2.x - s.Pt1.x) * (py - s.Pt1.y) - (double)(s.Pt2.y - s.Pt1.y) * (px - s.Pt1.x);

        /// <summary>
        /// The distance between two segments.
        /// </summary>
        public static double SegmentDistance(Segment a, Segment b)
        {
            if (Cross(a, b))
                return 0;
            return Math.Min(Math.Min(Dist(a.Pt1.x, a.Pt1.y, b), Dist(a.Pt2.x, a.Pt2.y, b)), Math.Min(Dist(b.Pt1.x, b.Pt1.y, a), Dist(b.Pt2.x, b.Pt2.y, a)));
        }

        /// <summary>
        /// True when the segment, expanded, meets none of the listed segments expanded.
        /// </summary>
        public static bool IsDisjointEx(Segment aSegment, int aExpansion, List<Segment> aSegments, int aArcResolution)
        {
            foreach (var other in aSegments)
                if (other != aSegment && SegmentDistance(aSegment, other) <= 2.0 * aExpansion)
                    return false;
            return true;
        }

        /// <summary>
        /// True when the segment, expanded, meets no segment of the given generation among those
        /// the container holds near it.
        /// </summary>
        public static bool IsDisjoint(Segment aSegment, int aExpansion, Container aAllSegments, int aGeneration, int aArcResolution)
        {
            int lx = 0, ly = 0, hx = 0, hy = 0;
            aSegment.GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
            var iterator = aAllSegments.CreateIterator();
            iterator.SetState_FilterArea(lx - 2 * aExpansion, ly - 2 * aExpansion, hx + 2 * aExpansion, hy + 2 * aExpansion);
            for (var item = iterator.First(); item != null; item = iterator.Next())
            {
                if (item is Segment other && other != aSegment && other.DisjointGeneration == aGeneration
                    && SegmentDistance(aSegment, other) <= 2.0 * aExpansion)
                    return false;
            }
            return true;
        }
    }
}
