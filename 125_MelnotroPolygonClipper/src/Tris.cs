/*
 * Wraps a native triangle vertex list in a managed class. Each Tris holds one ITris and forwards
 * vertex access, count, transform and the raw handle to it. The public constructor gets its native
 * object from PolygonClipperService.Instance, and Tristrips wraps the lists it returns in Tris.
 */
using Melnotro.Edp.Interfaces;
using static Melnotro.Pcb.Common.RT_Geometry;
using PolygonClipper_intf;


namespace Melnotro.PolygonClipper
{
    public class Tris
    {
        public Tris(nint gpc_vertex_list = 0) : this(PolygonClipperService.Instance.CreateTris(gpc_vertex_list))
        {
        }


        /// <summary>
        /// Internal, so only this assembly, such as Tristrips.GetTris, can wrap an existing ITris.
        /// </summary>
        internal Tris(ITris value)
        {
            Implementation = value;
        }

        public TPoint2D GetVertex(int Index)
        {
            return Implementation.GetVertex(Index);
        }

        public void SetVertex(int Index, TPoint2D Value)
        {
            Implementation.SetVertex(Index, Value);
        }

        public int Count()
        {
            return Implementation.Count();
        }

        public void Transform(TMatrix2D m)
        {
            Implementation.Transform(m);
        }

        public nint GPCData()
        {
            return Implementation.GPCData();
        }

        /// <summary>
        /// The native list every method forwards to; it is set once in the constructor.
        /// </summary>
        public ITris Implementation { get; }
    }
}
