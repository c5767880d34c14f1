// Stands in for the host program's polygon clipper (a GPC clipper in the host): contours, polygons
// and triangle strips held in memory, clip operations run by Clipper2 with the even-odd rule.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Clipper2Lib;
using PolygonClipper_intf;
using PolygonClipperTypes;

namespace Host.Pcb
{
    public sealed class HostPolygonClipperService : IPolygonClipperService
    {
        public ITris CreateTris(nint gpc_vertex_list) => gpc_vertex_list == 0 ? new HostTris() : FromData<ITris>(gpc_vertex_list);

        public ITristrips CreateTristrips(nint tristrip) => tristrip == 0 ? new HostTristrips() : FromData<ITristrips>(tristrip);

        public IPolygon CreatePolygon(nint polygon) => polygon == 0 ? new HostPolygon() : FromData<IPolygon>(polygon);

        public IContour CreateContour(nint contour) => contour == 0 ? new HostContour() : FromData<IContour>(contour);

        public IPolygon Clip(Tgpc_op operation, IPolygon a, IPolygon b) => Run(operation, a, b);

        public IPolygon BatchUnionPolygon(IPolygonList polygons)
        {
            var union = new HostPolygon();
            for (var i = 0; i < polygons.GetCount(); i++)
                union = Run(Tgpc_op.gpc_union, union, polygons.GetItem(i));
            return union;
        }

        /// <summary>
        /// The object whose GPCData gave the handle: the stand-in's "native data" is its own objects.
        /// </summary>
        internal static T FromData<T>(nint data) => (T)GCHandle.FromIntPtr(data).Target;

        internal static nint DataOf(object o, ref GCHandle handle)
        {
            if (!handle.IsAllocated)
                handle = GCHandle.Alloc(o);
            return GCHandle.ToIntPtr(handle);
        }

        internal static HostPolygon Run(Tgpc_op operation, IPolygon subject, IPolygon clip)
        {
            var clipType = operation switch
            {
                Tgpc_op.gpc_diff => ClipType.Difference,
                Tgpc_op.gpc_int => ClipType.Intersection,
                Tgpc_op.gpc_xor => ClipType.Xor,
                Tgpc_op.gpc_union => ClipType.Union,
                _ => throw new ArgumentOutOfRangeException(nameof(operation))
            };
            var solution = Clipper.BooleanOp(clipType, ToPaths(subject), ToPaths(clip), FillRule.EvenOdd, 6);
            var result = new HostPolygon();
            foreach (var path in solution)
            {
                var contour = new HostContour();
                foreach (var p in path)
                    contour.AddVertex(Melnotro.Pcb.Common.RT_Geometry.Point2D(p.x, p.y), true);
                // Clipper2 gives outlines counter-clockwise and holes clockwise.
                contour.SetHole(Clipper.IsPositive(path) ? 0 : 1);
                result.AddContour(contour);
            }
            return result;
        }

        private static PathsD ToPaths(IPolygon polygon)
        {
            var paths = new PathsD();
            for (var i = 0; i < polygon.Count(); i++)
            {
                var contour = polygon.GetContour(i);
                var path = new PathD();
                for (var j = 0; j < contour.Count(); j++)
                {
                    var v = contour.GetVertex(j);
                    path.Add(new PointD(v.x, v.y));
                }
                paths.Add(path);
            }
            return paths;
        }
    }
}
