// Stands in for the host program's contour: a closed ring of vertices in memory, y up (a positive
// signed area is counter-clockwise).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PolygonClipper_intf;
using PolygonClipperTypes;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Host.Pcb
{
    /// <summary>
    /// Every operation works on the one vertex list, and segments, the perimeter and WrapIndex
    /// treat the last vertex as joined back to the first, so index −1 of a 4-vertex ring wraps to
    /// 3. AddArc splits the arc into equal chords whose angle, 2·acos(1 − ArcApprox/Radius), keeps
    /// each chord within ArcApprox of the arc, or into 90-degree steps when ArcApprox is not
    /// between 0 and the radius. Orientation and area both come from the shoelace signed area.
    /// GPCData hands the contour and its data handle to HostPolygonClipperService.DataOf.
    /// </summary>
    public sealed class HostContour : IContour
    {
        internal readonly List<TPoint2D> Vertices = new List<TPoint2D>();
        private int hole;
        private GCHandle data;

        public int GetCapacity() => Vertices.Capacity;

        public void SetCapacity(int Value) => Vertices.Capacity = Math.Max(Value, Vertices.Count);

        public void SetVertex(int Index, TPoint2D Value) => Vertices[Index] = Value;

        public TPoint2D GetVertex(int Index) => Vertices[Index];

        public int GetHole() => hole;

        public void SetHole(int Value) => hole = Value;

        public int WrapIndex(int Index) => Vertices.Count == 0 ? 0 : ((Index % Vertices.Count) + Vertices.Count) % Vertices.Count;

        public int Count() => Vertices.Count;

        public void AddVertex(TPoint2D Vertex, bool SkipClosingVertex)
        {
            if (SkipClosingVertex && Vertices.Count > 0 && Vertices[0].x == Vertex.x && Vertices[0].y == Vertex.y)
                return;
            Vertices.Add(Vertex);
        }

        /// <summary>
        /// Angles in degrees, counter-clockwise from StartAngle to EndAngle; ArcApprox is the
        /// largest distance allowed between the arc and a chord. Both ends are added.
        /// </summary>
        public void AddArc(TPoint2D Center, double Radius, double StartAngle, double EndAngle, double ArcApprox, TArcTessBounds TessBounds)
        {
            var sweep = EndAngle - StartAngle;
            while (sweep <= 0) sweep += 360;
            var step = ArcApprox > 0 && ArcApprox < Radius ? 2 * Math.Acos(1 - ArcApprox / Radius) * 180 / Math.PI : 90;
            var n = Math.Max(1, (int)Math.Ceiling(sweep / step));
            for (var i = 0; i <= n; i++)
            {
                var a = (StartAngle + sweep * i / n) * Math.PI / 180;
                AddVertex(Point2D(Center.x + Radius * Math.Cos(a), Center.y + Radius * Math.Sin(a)), false);
            }
        }

        public void DeleteVertex(int Index) => Vertices.RemoveAt(Index);

        public void InsertVertex(int Index, TPoint2D Vertex) => Vertices.Insert(Index, Vertex);

        public void AddCountour(IContour Cntr)
        {
            for (var i = 0; i < Cntr.Count(); i++)
                Vertices.Add(Cntr.GetVertex(i));
        }

        public void Clear() => Vertices.Clear();

        public TSegment2D Segment(int Index) => new TSegment2D { p1 = Vertices[WrapIndex(Index)], p2 = Vertices[WrapIndex(Index + 1)] };

        public TRectangle AABB(double AExpansion)
        {
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (var v in Vertices)
            {
                minX = Math.Min(minX, v.x); minY = Math.Min(minY, v.y);
                maxX = Math.Max(maxX, v.x); maxY = Math.Max(maxY, v.y);
            }
            return new TRectangle { p1 = Point2D(minX - AExpansion, minY - AExpansion), p2 = Point2D(maxX + AExpansion, maxY + AExpansion) };
        }

        public IContour Replicate()
        {
            var copy = new HostContour { hole = hole };
            copy.Vertices.AddRange(Vertices);
            return copy;
        }

        public bool IsCW() => SignedArea() < 0;

        /// <summary>
        /// Even-odd ray test; a point on an edge may count either way.
        /// </summary>
        public bool PointIn(double HitX, double HitY)
        {
            var inside = false;
            for (int i = 0, j = Vertices.Count - 1; i < Vertices.Count; j = i++)
            {
                TPoint2D a = Vertices[i], b = Vertices[j];
                if ((a.y > HitY) != (b.y > HitY) && HitX < (b.x - a.x) * (HitY - a.y) / (b.y - a.y) + a.x)
                    inside = !inside;
            }
            return inside;
        }

        public void Reverse() => Vertices.Reverse();

        public void Transform(TMatrix2D m)
        {
            for (var i = 0; i < Vertices.Count; i++)
                Vertices[i] = Apply(Vertices[i], m);
        }

        internal static TPoint2D Apply(TPoint2D p, TMatrix2D m) =>
            Point2D(p.x * m.m11 + p.y * m.m21 + m.dx, p.x * m.m12 + p.y * m.m22 + m.dy);

        public void RemoveDuplicatesVerteces() => RemoveCoincident(0);

        internal void RemoveCoincident(double tolerance)
        {
            for (var i = Vertices.Count - 1; i >= 0 && Vertices.Count > 1; i--)
            {
                var next = Vertices[(i + 1) % Vertices.Count];
                if (i < Vertices.Count && Sub(Vertices[i], next).Length() <= tolerance)
                    Vertices.RemoveAt(i);
            }
        }

        public bool Intersect(TSegment2D ASegment)
        {
            for (var i = 0; i < Vertices.Count; i++)
                if (SegmentsIntersect(Segment(i), ASegment))
                    return true;
            return false;
        }

        internal static bool SegmentsIntersect(TSegment2D s, TSegment2D t)
        {
            double d1 = CrossProduct(Sub(t.p2, t.p1), Sub(s.p1, t.p1)), d2 = CrossProduct(Sub(t.p2, t.p1), Sub(s.p2, t.p1));
            double d3 = CrossProduct(Sub(s.p2, s.p1), Sub(t.p1, s.p1)), d4 = CrossProduct(Sub(s.p2, s.p1), Sub(t.p2, s.p1));
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return true;
            return (d1 == 0 && OnSegment(t, s.p1)) || (d2 == 0 && OnSegment(t, s.p2)) || (d3 == 0 && OnSegment(s, t.p1)) || (d4 == 0 && OnSegment(s, t.p2));
        }

        private static bool OnSegment(TSegment2D s, TPoint2D p) =>
            Math.Min(s.p1.x, s.p2.x) <= p.x && p.x <= Math.Max(s.p1.x, s.p2.x) && Math.Min(s.p1.y, s.p2.y) <= p.y && p.y <= Math.Max(s.p1.y, s.p2.y);

        internal double SignedArea()
        {
            var area = 0.0;
            for (int i = 0, j = Vertices.Count - 1; i < Vertices.Count; j = i++)
                area += Vertices[j].x * Vertices[i].y - Vertices[i].x * Vertices[j].y;
            return area / 2;
        }

        public float GetSignedArea() => (float)SignedArea();

        public float GetPerimeter()
        {
            var length = 0.0;
            for (var i = 0; i < Vertices.Count; i++)
                length += Sub(Vertices[WrapIndex(i + 1)], Vertices[i]).Length();
            return (float)length;
        }

        public bool BoundingRectangleValid() => Vertices.Count > 0;

        public nint GPCData() => HostPolygonClipperService.DataOf(this, ref data);
    }
}
