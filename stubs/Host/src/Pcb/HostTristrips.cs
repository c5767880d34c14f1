// Stands in for the host program's set of triangle strips: the strips in memory.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PolygonClipper_intf;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Host.Pcb
{
    public sealed class HostTristrips : ITristrips
    {
        private readonly List<ITris> strips = new List<ITris>();
        private GCHandle data;

        public ITris GetTris(int Index) => strips[Index];

        public void SetTris(int Index, ITris Value) => strips[Index] = Value;

        public void AddTris(ITris Value) => strips.Add(Value);

        public void RemoveTris(ITris Value) => strips.Remove(Value);

        public int Count() => strips.Count;

        public void AddTristrips(ITristrips Tristrips)
        {
            for (var i = 0; i < Tristrips.Count(); i++)
                strips.Add(Tristrips.GetTris(i));
        }

        public ITristrips Replicate()
        {
            var copy = new HostTristrips();
            foreach (var s in strips)
            {
                var tris = new HostTris();
                for (var i = 0; i < s.Count(); i++)
                    tris.Vertices.Add(s.GetVertex(i));
                copy.strips.Add(tris);
            }
            return copy;
        }

        public void Transform(TMatrix2D m)
        {
            foreach (var s in strips)
                s.Transform(m);
        }

        public nint GPCData() => HostPolygonClipperService.DataOf(this, ref data);
    }
}
