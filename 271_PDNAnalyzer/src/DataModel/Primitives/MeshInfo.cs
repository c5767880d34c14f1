/*
 * Holds a set of settable values about a mesh, with no logic of its own: three integer intersect
 * coordinates, its name, a layer, a net name, a via result and a double value.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Primitives
{
    public class MeshInfo
    {
        public int IntersectX { get; set; }

        public int IntersectY { get; set; }

        public int IntersectZ { get; set; }

        public string MeshName { get; set; }

        public ILayerDataModel LayerInfo { get; set; }

        public string NetName { get; set; }

        public IViaResultDataModel Via { get; set; }
        
        public double Value { get; set; }
    }
}
