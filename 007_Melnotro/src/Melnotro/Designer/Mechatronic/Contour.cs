using System;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;
using Clipper2Lib;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// One closed outline of integer points (the last point joins back to the first), the unit
    /// Contours clips, tests and inflates.
    /// </summary>
    public class Contour
    {
        public List<IntPoint> Points { get; set; } = new List<IntPoint>();

        /// <summary>What the owner attaches to the outline (for example the object it came from).</summary>
        public object AdditionalData { get; set; }

        /// <summary>Adds the point unless it repeats the last one.</summary>
        public void TryToAddPoint(IntPoint point)
        {
            if (Points.Count == 0 || !SamePoint(Points[Points.Count - 1], point))
            {
                Points.Add(point);
            }
        }

        public bool IsEmpty()
        {
            return Points == null || Points.Count == 0;
        }

        /// <summary>Null for a contour without points.</summary>
        public ContourBBox GetBBox()
        {
            if (IsEmpty())
            {
                return null;
            }

            return new ContourBBox { MinX = Points.Min(p => p.X), MinY = Points.Min(p => p.Y), MaxX = Points.Max(p => p.X), MaxY = Points.Max(p => p.Y) };
        }

        /// <summary>Whether the segment from pnt1 to pnt2 touches or crosses an edge.</summary>
        public bool IsContacts(IntPoint pnt1, IntPoint pnt2)
        {
            var line = new BoardLine(ToBoardPoint(pnt1), ToBoardPoint(pnt2));
            return Edges().Any(edge => BoardCutoutExtension.Intersection(line, edge));
        }

        /// <summary>Whether the point lies on an edge.</summary>
        public bool IsContacts(IntPoint pnt)
        {
            return IsContacts(pnt, pnt);
        }

        /// <summary>A point on the outline counts as inside.</summary>
        public bool IsPointInside(IntPoint checkPoint)
        {
            return !IsEmpty() && ClipperLib.Clipper.PointInPolygon(checkPoint, Points) != 0;
        }

        /// <summary>The edge indices (edge i runs from point i to the next), longest first.</summary>
        public List<int> GetEdgesSortedByLength()
        {
            return Enumerable.Range(0, Points.Count).OrderByDescending(EdgeLength).ToList();
        }

        /// <summary>Drops points that repeat the one before them, the first point included.</summary>
        public void RemoveZeroLines()
        {
            var points = new List<IntPoint>();
            foreach (var point in Points)
            {
                if (points.Count == 0 || !SamePoint(points[points.Count - 1], point))
                {
                    points.Add(point);
                }
            }

            if (points.Count > 1 && SamePoint(points[0], points[points.Count - 1]))
            {
                points.RemoveAt(points.Count - 1);
            }

            Points = points;
        }

        public double GetPerimeter()
        {
            return Enumerable.Range(0, Points.Count).Sum(EdgeLength);
        }

        /// <summary>Four corners, every one a right angle.</summary>
        public bool IsRect()
        {
            var copy = new Contour { Points = new List<IntPoint>(Points) };
            copy.RemoveZeroLines();
            if (copy.Points.Count != 4)
            {
                return false;
            }

            for (int i = 0; i < 4; i++)
            {
                var a = copy.Points[(i + 1) % 4] - copy.Points[i];
                var b = copy.Points[(i + 2) % 4] - copy.Points[(i + 1) % 4];
                if (a.X * b.X + a.Y * b.Y != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The index of the first contour with the same points in the same cyclic order (in either
        /// direction, from any start), or -1.
        /// </summary>
        public int FindEqualsContour(List<Contour> contours)
        {
            return contours.FindIndex(IsSameOutline);
        }

        /// <summary>The outline grown by extendSize, with rounded corners.</summary>
        public Contour GetInflatedCopy(double extendSize)
        {
            return Inflate(extendSize, Clipper2Lib.JoinType.Round);
        }

        /// <summary>The outline grown by extendSize, with square corners.</summary>
        public Contour GetSquareInflatedCopy(double extendSize)
        {
            return Inflate(extendSize, Clipper2Lib.JoinType.Square);
        }

        public GeometricShape ToShape()
        {
            var points = Points.Select(ToBoardPoint).ToList();
            if (points.Count > 0)
            {
                points.Add(points[0]);
            }

            return new PolylineShape { Points = points.ToArray() };
        }

        private Contour Inflate(double extendSize, Clipper2Lib.JoinType joinType)
        {
            var path = new Path64(Points.Select(p => new Point64(p.X, p.Y)));
            var inflated = Clipper2Lib.Clipper.InflatePaths(new Paths64 { path }, extendSize, joinType, Clipper2Lib.EndType.Polygon);
            var result = new Contour { AdditionalData = AdditionalData };
            foreach (var point in inflated.OrderByDescending(p => Math.Abs(Clipper2Lib.Clipper.Area(p))).FirstOrDefault() ?? new Path64())
            {
                result.TryToAddPoint(new IntPoint(point.X, point.Y));
            }

            return result;
        }

        private bool IsSameOutline(Contour other)
        {
            if (other?.Points == null || other.Points.Count != Points.Count)
            {
                return false;
            }

            int count = Points.Count;
            if (count == 0)
            {
                return true;
            }

            for (int start = 0; start < count; start++)
            {
                if (!SamePoint(other.Points[start], Points[0]))
                {
                    continue;
                }

                bool forward = true, backward = true;
                for (int i = 0; i < count && (forward || backward); i++)
                {
                    forward &= SamePoint(Points[i], other.Points[(start + i) % count]);
                    backward &= SamePoint(Points[i], other.Points[(start - i + count) % count]);
                }

                if (forward || backward)
                {
                    return true;
                }
            }

            return false;
        }

        private IEnumerable<BoardLine> Edges()
        {
            for (int i = 0; i < Points.Count; i++)
            {
                yield return new BoardLine(ToBoardPoint(Points[i]), ToBoardPoint(Points[(i + 1) % Points.Count]));
            }
        }

        private double EdgeLength(int index)
        {
            return (Points[(index + 1) % Points.Count] - Points[index]).Length();
        }

        private static bool SamePoint(IntPoint a, IntPoint b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        private static BoardPoint ToBoardPoint(IntPoint point)
        {
            return new BoardPoint((int)point.X, (int)point.Y);
        }
    }
}
