/*
 * A single vertex with double x and y coordinates.
 */
namespace RT_PolygonClipper
{
    public struct Tgpc_vertex
    {
        public double x;
        public double y;
    }
}
