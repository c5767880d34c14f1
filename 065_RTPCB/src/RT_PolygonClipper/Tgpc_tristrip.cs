/*
 * A triangle strip record holding a strip count and a vertex list.
 */
namespace RT_PolygonClipper
{
    public struct Tgpc_tristrip
    {
        public int num_strips;
        public Tgpc_vertex_list strip;
    }
}
