// Stands in for the host program's polygon: its contours (outlines and holes) in memory; clip
// operations go to the clipper stand-in, the even-odd rule deciding what is inside.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Clipper2Lib;
using PolygonClipper_intf;
using PolygonClipperTypes;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Host.Pcb
{
    public sealed class HostPolygon : IPolygon
    {
        private readonly List<IContour> contours = new List<IContour>();
        private nint tag;
        private GCHandle data;

        public int GetCapacity() => contours.Capacity;

        public void SetCapacity(int Value) => contours.Capacity = Math.Max(Value, contours.Count);

        public void SetContour(int Index, IContour Value) => contours[Index] = Value;

        public IContour GetContour(int Index) => contours[Index];

        public nint GetTag() => tag;

        public void SetTag(nint Value) => tag = Value;

        public int Count() => contours.Count;

        public void AddContour(IContour Contour) => contours.Add(Contour);

        public void DelContour(int Index) => contours.RemoveAt(Index);

        public void InsertContour(int Index, IContour Contour) => contours.Insert(Index, Contour);

        public void AddPoly(IPolygon Poly)
        {
            for (var i = 0; i < Poly.Count(); i++)
                contours.Add(Poly.GetContour(i).Replicate());
        }

        public void Clear() => contours.Clear();

        public TRectangle AABB(double AExpansion, bool WithHoles)
        {
            var box = new HostContour();
            foreach (var c in contours)
                if (WithHoles || c.GetHole() == 0)
                    box.AddCountour(c);
            return box.AABB(AExpansion);
        }

        /// <summary>
        /// The polygons share an area or an edge point.
        /// </summary>
        public bool Touch(IPolygon Poly)
        {
            if (!Melnotro.Pcb.Common.RT_Geometry.Intersect(GetBoundingRectangle(), Poly.GetBoundingRectangle()))
                return false;
            if (HostPolygonClipperService.Run(Tgpc_op.gpc_int, this, Poly).Count() > 0)
                return true;
            foreach (var c in contours)
                for (var i = 0; i < c.Count(); i++)
                    if (Poly.Intersect(c.Segment(i)))
                        return true;
            return false;
        }

        /// <summary>
        /// Outlines less holes.
        /// </summary>
        public double SolidArea()
        {
            var area = 0.0;
            foreach (var c in contours)
                area += (c.GetHole() == 0 ? 1 : -1) * Math.Abs(c.GetSignedArea());
            return area;
        }

        public IPolygon Replicate()
        {
            var copy = new HostPolygon { tag = tag };
            copy.AddPoly(this);
            return copy;
        }

        public bool PointIn(double HitX, double HitY)
        {
            var inside = false;
            foreach (var c in contours)
                if (c.PointIn(HitX, HitY))
                    inside = !inside;
            return inside;
        }

        /// <summary>
        /// Zero inside, else the distance to the nearest edge.
        /// </summary>
        public double DistanceTo(double HitX, double HitY)
        {
            if (PointIn(HitX, HitY))
                return 0;
            var p = Point2D(HitX, HitY);
            var best = double.MaxValue;
            foreach (var c in contours)
                for (var i = 0; i < c.Count(); i++)
                {
                    var s = c.Segment(i);
                    var d = Sub(s.p2, s.p1);
                    var len2 = DotProduct(d, d);
                    var t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, DotProduct(Sub(p, s.p1), d) / len2));
                    best = Math.Min(best, Sub(p, Add(s.p1, Scale(d, t))).Length());
                }
            return best;
        }

        public void Transform(TMatrix2D m)
        {
            foreach (var c in contours)
                c.Transform(m);
        }

        public void RemoveDuplicatesVerteces()
        {
            foreach (var c in contours)
                c.RemoveDuplicatesVerteces();
        }

        public bool Intersect(TSegment2D ASegment)
        {
            foreach (var c in contours)
                if (c.Intersect(ASegment))
                    return true;
            return false;
        }

        public IPolygon Clip(Tgpc_op operation, IPolygon clip_polygon) => HostPolygonClipperService.Run(operation, this, clip_polygon);

        public void ClipInside(Tgpc_op operation, IPolygon clip_polygon)
        {
            var result = HostPolygonClipperService.Run(operation, this, clip_polygon);
            contours.Clear();
            contours.AddRange(result.contours);
        }

        public IPolygon CleanSelfIntersection() => HostPolygonClipperService.Run(Tgpc_op.gpc_union, this, new HostPolygon());

        /// <summary>
        /// One strip of three vertices for each triangle of the polygon. The direction the host
        /// lays its strips along does not change which area they cover.
        /// </summary>
        public ITristrips BuildTristrips()
        {
            var paths = new PathsD();
            foreach (var c in contours)
            {
                var path = new PathD();
                for (var i = 0; i < c.Count(); i++)
                    path.Add(new PointD(c.GetVertex(i).x, c.GetVertex(i).y));
                paths.Add(path);
            }
            Clipper.Triangulate(paths, 6, out PathsD triangles);
            var strips = new HostTristrips();
            foreach (var triangle in triangles)
            {
                var tris = new HostTris();
                foreach (var p in triangle)
                    tris.Vertices.Add(Point2D(p.x, p.y));
                strips.AddTris(tris);
            }
            return strips;
        }

        public ITristrips BuildTristrips(TVector2D Vec) => BuildTristrips();

        public ITristrips BuildTristrips(TLine2D Direction) => BuildTristrips();

        public TRectangle GetBoundingRectangle() => AABB(0, true);

        public nint GPCData() => HostPolygonClipperService.DataOf(this, ref data);

        public void RemoveCoincidentVertices(double tolerance)
        {
            foreach (var c in contours)
                ((HostContour)c).RemoveCoincident(tolerance);
        }
    }
}
