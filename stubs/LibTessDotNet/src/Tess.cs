// Stand-in for LibTessDotNet's double-precision tessellator (see the project file): the members parts
// 271 and 296 call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace LibTessDotNet.Double
{
    public struct Vec3
    {
        public double X;
        public double Y;
        public double Z;

        public Vec3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }

    public enum ContourOrientation
    {
        Original,
        Clockwise,
        CounterClockwise,
    }

    public enum WindingRule
    {
        EvenOdd,
        NonZero,
        Positive,
        Negative,
        AbsGeqTwo,
    }

    public enum ElementType
    {
        Polygons,
        ConnectedPolygons,
        BoundaryContours,
    }

    /// <summary>
    /// Triangulates the contours added to it: <see cref="Vertices"/> are the contours' points,
    /// <see cref="Elements"/> three vertex indices a triangle.
    /// </summary>
    public class Tess
    {
        private readonly List<ContourVertex[]> contours = new List<ContourVertex[]>();

        public ContourVertex[] Vertices { get; private set; } = new ContourVertex[0];

        public int VertexCount => Vertices.Length;

        public int[] Elements { get; private set; } = new int[0];

        public int ElementCount { get; private set; }

        public void AddContour(ContourVertex[] vertices)
        {
            AddContour(vertices, ContourOrientation.Original);
        }

        public void AddContour(ContourVertex[] vertices, ContourOrientation forceOrientation)
        {
            if (vertices == null || vertices.Length < 3)
                return;
            var contour = (ContourVertex[])vertices.Clone();
            var area = SignedArea(contour);
            // The orientation is forced with y up: clockwise contours have a negative area.
            if ((forceOrientation == ContourOrientation.Clockwise && area > 0) ||
                (forceOrientation == ContourOrientation.CounterClockwise && area < 0))
                Array.Reverse(contour);
            contours.Add(contour);
        }

        /// <summary>Triangles of the contours under the even-odd rule (the only polygons asked for are triangles).</summary>
        public void Tessellate(WindingRule windingRule = WindingRule.EvenOdd, ElementType elementType = ElementType.Polygons, int polySize = 3)
        {
            // LibTessDotNet also builds connected polygons, boundary contours and polygons of up
            // to polySize vertices; this stub throws for anything but triangles.
            if (elementType != ElementType.Polygons || polySize != 3)
                throw new NotSupportedException("Only triangles are made.");

            var vertices = new List<ContourVertex>();
            var elements = new List<int>();

            // A contour's depth is the number of other contours holding its first point.
            var depth = contours.Select(c => contours.Count(o => !ReferenceEquals(o, c) && Contains(o, c[0].Position))).ToArray();
            for (int i = 0; i < contours.Count; i++)
            {
                if (depth[i] % 2 != 0)
                    continue;
                // The holes of an outer contour are the contours one level deeper inside it.
                var holes = Enumerable.Range(0, contours.Count)
                    .Where(j => depth[j] == depth[i] + 1 && Contains(contours[i], contours[j][0].Position))
                    .Select(j => contours[j])
                    .ToList();
                // Unlike LibTessDotNet, this stub computes no intersection points, so contours
                // that cross themselves or each other are not split at their crossings.
                Triangulate(contours[i], holes, vertices, elements);
            }

            Vertices = vertices.ToArray();
            Elements = elements.ToArray();
            ElementCount = elements.Count / 3;
        }

        private static double SignedArea(IList<ContourVertex> contour)
        {
            double area = 0;
            for (int i = 0, j = contour.Count - 1; i < contour.Count; j = i++)
                area += (contour[j].Position.X - contour[i].Position.X) * (contour[j].Position.Y + contour[i].Position.Y);
            return area / 2;
        }

        private static bool Contains(IList<ContourVertex> contour, Vec3 p)
        {
            bool inside = false;
            for (int i = 0, j = contour.Count - 1; i < contour.Count; j = i++)
            {
                var a = contour[i].Position;
                var b = contour[j].Position;
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }

        private class Node
        {
            public int Index;
            public double X;
            public double Y;
            public Node Prev;
            public Node Next;
        }

        /// <summary>Ear clipping of an outer contour whose holes are first joined to it by bridges.</summary>
        private static void Triangulate(ContourVertex[] outer, List<ContourVertex[]> holes, List<ContourVertex> vertices, List<int> elements)
        {
            var outerRing = Ring(outer, vertices, counterClockwise: true);
            foreach (var hole in holes.OrderBy(h => h.Min(v => v.Position.X)))
            {
                var holeRing = Ring(hole, vertices, counterClockwise: false);
                Bridge(holeRing, outerRing);
            }

            var ear = outerRing;
            var stop = ear;
            int guard = 0;
            while (ear.Prev != ear.Next)
            {
                var prev = ear.Prev;
                var next = ear.Next;
                if (IsEar(ear))
                {
                    elements.Add(prev.Index);
                    elements.Add(ear.Index);
                    elements.Add(next.Index);
                    prev.Next = next;
                    next.Prev = prev;
                    ear = next.Next;
                    stop = ear;
                    guard = 0;
                    continue;
                }
                ear = next;
                if (ear == stop && ++guard > 1)
                    break;
            }
        }

        private static Node Ring(ContourVertex[] contour, List<ContourVertex> vertices, bool counterClockwise)
        {
            var points = contour.ToList();
            if ((SignedArea(points) < 0) == counterClockwise)
                points.Reverse();
            Node first = null, last = null;
            foreach (var point in points)
            {
                var node = new Node { Index = vertices.Count, X = point.Position.X, Y = point.Position.Y };
                vertices.Add(point);
                if (first == null)
                {
                    first = node;
                }
                else
                {
                    last.Next = node;
                    node.Prev = last;
                }
                last = node;
            }
            last.Next = first;
            first.Prev = last;
            return first;
        }

        private static double Cross(Node a, Node b, Node c) => (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);

        private static bool IsEar(Node ear)
        {
            Node a = ear.Prev, b = ear, c = ear.Next;
            if (Cross(a, b, c) <= 0)
                return false;
            for (var p = c.Next; p != a; p = p.Next)
            {
                if ((p.X == a.X && p.Y == a.Y) || (p.X == b.X && p.Y == b.Y) || (p.X == c.X && p.Y == c.Y))
                    continue;
                if (Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Joins a hole to the outer ring: from the hole's leftmost point to the nearest outer point
        /// to its left that it sees, and back, so the two rings become one.
        /// </summary>
        private static void Bridge(Node hole, Node outer)
        {
            var h = hole;
            for (var p = hole.Next; p != hole; p = p.Next)
                if (p.X < h.X)
                    h = p;

            Node best = null;
            double bestDistance = double.MaxValue;
            var o = outer;
            do
            {
                if (o.X <= h.X)
                {
                    var distance = (h.X - o.X) * (h.X - o.X) + (h.Y - o.Y) * (h.Y - o.Y);
                    if (distance < bestDistance && Visible(h, o, outer))
                    {
                        bestDistance = distance;
                        best = o;
                    }
                }
                o = o.Next;
            }
            while (o != outer);
            if (best == null)
                best = outer;

            var bestCopy = new Node { Index = best.Index, X = best.X, Y = best.Y };
            var hCopy = new Node { Index = h.Index, X = h.X, Y = h.Y };
            var bestNext = best.Next;
            var hPrev = h.Prev;

            best.Next = h;
            h.Prev = best;
            hCopy.Next = bestCopy;
            bestCopy.Prev = hCopy;
            hPrev.Next = hCopy;
            hCopy.Prev = hPrev;
            bestCopy.Next = bestNext;
            bestNext.Prev = bestCopy;
        }

        private static bool Visible(Node a, Node b, Node ring)
        {
            var p = ring;
            do
            {
                var q = p.Next;
                if (p != a && q != a && p != b && q != b && Intersects(a, b, p, q))
                    return false;
                p = q;
            }
            while (p != ring);
            return true;
        }

        private static bool Intersects(Node p1, Node q1, Node p2, Node q2)
        {
            double d1 = Cross(p1, q1, p2), d2 = Cross(p1, q1, q2), d3 = Cross(p2, q2, p1), d4 = Cross(p2, q2, q1);
            return ((d1 > 0) != (d2 > 0)) && ((d3 > 0) != (d4 > 0)) && d1 != 0 && d2 != 0 && d3 != 0 && d4 != 0;
        }
    }
}
