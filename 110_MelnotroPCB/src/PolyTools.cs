using System;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.PolygonClipper;
using RT_PCB;

namespace Melnotro.Pcb
{
    /// <summary>
    /// Conversions to polygonal shapes (from a clipper contour, from a host region shape) and the
    /// test of a shape that encloses nothing.
    /// </summary>
    public static class PolyTools
    {
        /// <summary>
        /// A shape of straight edges through the contour's vertices (rounded to whole coordinates).
        /// </summary>
        public static PolygonalShape CreatePolygonalShapeFromGPCContour(Contour aContour)
        {
            var result = new PolygonalShape();
            int count = aContour.Count();
            result.SetState_PointCount(count);
            for (int i = 0; i < count; i++)
            {
                var vertex = aContour.GetVertex(i);
                result.Segments[i] = new TPolySegment { Kind = TPolySegmentType.ePolySegmentLine, vx = (int)Math.Round(vertex.x), vy = (int)Math.Round(vertex.y) };
            }
            return result;
        }

        /// <summary>
        /// The region shape's segments as a polygonal shape; null for no region shape.
        /// </summary>
        public static PolygonalShape GetPolyShapeFromRegionShape(IPCB_RegionShape aShape)
        {
            if (aShape == null)
                return null;
            var result = new PolygonalShape();
            int count = aShape.GetState_ShapeSegmentCount();
            result.SetState_PointCount(count);
            for (int i = 0; i < count; i++)
                result.Segments[i] = aShape.GetState_ShapeSegment(i);
            return result;
        }

        /// <summary>
        /// A shape encloses nothing with fewer than two points, or with two points joined only by
        /// straight edges.
        /// </summary>
        public static bool ShapeIsInvalid(PolygonalShape aShape)
        {
            if (aShape == null || aShape.PointCount < 2)
                return true;
            if (aShape.PointCount > 2)
                return false;
            return aShape.Segments[0].Kind != TPolySegmentType.ePolySegmentArc && aShape.Segments[1].Kind != TPolySegmentType.ePolySegmentArc;
        }
    }
}
