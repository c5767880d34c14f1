// Stand-in for the Melmedex EDB library: the geometry of outlines. A polygon is its points; an
// edge from a point to the next may be an arc (from arcs), which GetPolygonWithoutArcs breaks into
// chords. Coordinates are values (numbers in metres).
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Ansoft.Edb.Utility;

namespace Melmedex.Ansoft.Edb.Geometry
{
    public enum RotationDirection
    {
        CW,
        CCW
    }

    public class PointData
    {
        public PointData(Value x, Value y)
        {
            X = x;
            Y = y;
        }

        public Value X { get; }

        public Value Y { get; }
    }

    /// <summary>A straight edge or an arc from Start to End about Center.</summary>
    public class ArcData
    {
        public ArcData(PointData start, PointData end) : this(start, end, 0)
        {
        }

        /// <summary>Height: the arc's distance from the chord's middle (0: a straight edge), positive to the left.</summary>
        public ArcData(PointData start, PointData end, double height)
        {
            Start = start;
            End = end;
            if (height != 0)
            {
                double x1 = (double)start.X, y1 = (double)start.Y, x2 = (double)end.X, y2 = (double)end.Y;
                double half = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 2;
                double radius = (half * half / Math.Abs(height) + Math.Abs(height)) / 2;
                double toCenter = (radius - Math.Abs(height)) * Math.Sign(height) / (2 * half);
                // The centre lies on the chord's normal, on the side away from the arc.
                Center = new PointData((x1 + x2) / 2 + (y2 - y1) * toCenter, (y1 + y2) / 2 - (x2 - x1) * toCenter);
                // Bulging to the left of the way from start to end, it turns clockwise.
                Direction = height > 0 ? RotationDirection.CW : RotationDirection.CCW;
            }
        }

        /// <summary>The arc through three points.</summary>
        public ArcData(PointData start, PointData middle, PointData end)
        {
            Start = start;
            End = end;
            double ax = (double)start.X, ay = (double)start.Y, bx = (double)middle.X, by = (double)middle.Y, cx = (double)end.X, cy = (double)end.Y;
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            if (d == 0)
                return;
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            Center = new PointData((a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d, (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d);
            // Turning left from start to middle to end is counter-clockwise.
            Direction = (bx - ax) * (cy - ay) - (by - ay) * (cx - ax) > 0 ? RotationDirection.CCW : RotationDirection.CW;
        }

        public ArcData(PointData start, PointData end, RotationDirection direction, PointData center)
        {
            Start = start;
            End = end;
            Direction = direction;
            Center = center;
        }

        public PointData Start { get; }

        public PointData End { get; }

        /// <summary>Null on a straight edge.</summary>
        public PointData Center { get; }

        public RotationDirection Direction { get; }
    }

    public class PolygonData
    {
        private readonly List<ArcData> edges;

        public PolygonData(IEnumerable<PointData> points, bool closed)
        {
            Points = points.ToList();
            Closed = closed;
        }

        private PolygonData(List<ArcData> arcs, bool closed)
        {
            edges = arcs;
            // An open one (a path's centre line) ends at its last edge's end.
            Points = arcs.Select(a => a.Start).Concat(closed || arcs.Count == 0 ? Enumerable.Empty<PointData>() : new[] { arcs[arcs.Count - 1].End }).ToList();
            Closed = closed;
        }

        /// <summary>The edge that starts at each point (null where it is straight, or where the polygon was made of points).</summary>
        internal ArcData EdgeFrom(int point) => edges != null && point < edges.Count ? edges[point] : null;

        public static PolygonData CreateFromArcs(IList<ArcData> arcs, bool closed) => new PolygonData(arcs.ToList(), closed);

        public IList<PointData> Points { get; }

        public bool Closed { get; }

        /// <summary>
        /// The polygon with each arc edge broken into chords of at most maxChordAngle radians each,
        /// at most maxChords of them (chordTolerance 0: by angle only).
        /// </summary>
        public PolygonData GetPolygonWithoutArcs(double chordTolerance, double maxChordAngle, int maxChords)
        {
            if (edges == null)
                return new PolygonData(Points, Closed);
            var points = new List<PointData>();
            foreach (ArcData edge in edges)
            {
                points.Add(edge.Start);
                if (edge.Center == null)
                    continue;
                double cx = (double)edge.Center.X, cy = (double)edge.Center.Y;
                double sx = (double)edge.Start.X - cx, sy = (double)edge.Start.Y - cy;
                double start = Math.Atan2(sy, sx);
                double sweep = Math.Atan2((double)edge.End.Y - cy, (double)edge.End.X - cx) - start;
                if (edge.Direction == RotationDirection.CCW && sweep <= 0)
                    sweep += 2 * Math.PI;
                else if (edge.Direction == RotationDirection.CW && sweep >= 0)
                    sweep -= 2 * Math.PI;
                int chords = Math.Max(1, Math.Min(maxChords, (int)Math.Ceiling(Math.Abs(sweep) / maxChordAngle)));
                double radius = Math.Sqrt(sx * sx + sy * sy);
                for (int i = 1; i < chords; i++)
                {
                    double a = start + sweep * i / chords;
                    points.Add(new PointData(cx + radius * Math.Cos(a), cy + radius * Math.Sin(a)));
                }
            }
            if (!Closed && edges.Count > 0)
                points.Add(edges[edges.Count - 1].End);
            return new PolygonData(points, Closed);
        }

        /// <summary>The lower left and upper right corners of the points.</summary>
        public Tuple<PointData, PointData> GetBBox()
        {
            var xs = Points.Select(p => (double)p.X).ToList();
            var ys = Points.Select(p => (double)p.Y).ToList();
            return Tuple.Create(new PointData(xs.Min(), ys.Min()), new PointData(xs.Max(), ys.Max()));
        }
    }
}
