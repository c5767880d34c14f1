/*
 * Settable center coordinates, radius and squared radius in mils plus a bounding box; the squared
 * radius is stored separately, not derived from the radius.
 */
namespace PDNAnalyzer.Contracts.DataModel
{
    public class ObjectPosition
    {
        public double CenterXInMils { get; set; }
        public double CenterYInMils { get; set; }
        public double CenterZInMils { get; set; }
        public double RadiusInMils { get; set; }
        public double RadiusSqrInMils { get; set; }
        public BoundingBox BoundingBox { get; set; }
    }
}
