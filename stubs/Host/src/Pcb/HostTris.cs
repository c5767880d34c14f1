// Stands in for the host program's triangle strip: its vertices in memory.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PolygonClipper_intf;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Host.Pcb
{
    public sealed class HostTris : ITris
    {
        internal readonly List<TPoint2D> Vertices = new List<TPoint2D>();
        private GCHandle data;

        public TPoint2D GetVertex(int Index) => Vertices[Index];

        public void SetVertex(int Index, TPoint2D Value) => Vertices[Index] = Value;

        public int Count() => Vertices.Count;

        public void Transform(TMatrix2D m)
        {
            for (var i = 0; i < Vertices.Count; i++)
                Vertices[i] = HostContour.Apply(Vertices[i], m);
        }

        public nint GPCData() => HostPolygonClipperService.DataOf(this, ref data);
    }
}
