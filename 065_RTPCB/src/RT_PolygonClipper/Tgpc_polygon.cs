/*
 * A polygon record holding a contour count, a hole field and a vertex list.
 */
namespace RT_PolygonClipper
{
    public struct Tgpc_polygon
    {
        public int num_contours;
        public int hole;
        public Tgpc_vertex_list contour;
    }
}
