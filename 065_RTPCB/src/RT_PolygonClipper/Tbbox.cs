/*
 * A box holding double minimum and maximum x and y values.
 */
namespace RT_PolygonClipper
{
    public struct Tbbox
    {
        public double xmin;
        public double ymin;
        public double xmax;
        public double ymax;
    }
}
