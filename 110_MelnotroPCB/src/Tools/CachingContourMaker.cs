using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.PolygonClipper;

namespace Melnotro.Pcb.Tools
{
    /// <summary>
    /// A contour maker that keeps each contour it made, by primitive, expansion and layer, and
    /// hands the same polygon back when asked again.
    /// </summary>
    public class CachingContourMaker : ContourMaker
    {
        private readonly Dictionary<(Primitive, int, RT_PCB.TV7_LayerWrapper), Polygon> FCache = new Dictionary<(Primitive, int, RT_PCB.TV7_LayerWrapper), Polygon>();

        public override Polygon MakeContour(Primitive aPrim, int aExpansion, RT_PCB.TV7_LayerWrapper aLayer)
        {
            var key = (aPrim, aExpansion, aLayer);
            if (!FCache.TryGetValue(key, out var polygon))
            {
                polygon = base.MakeContour(aPrim, aExpansion, aLayer);
                FCache[key] = polygon;
            }
            return polygon;
        }
    }
}
