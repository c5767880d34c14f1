/*
 * A vertex count paired with a single Tgpc_vertex field.
 */
namespace RT_PolygonClipper
{
    public struct Tgpc_vertex_list
    {
        public int num_vertices;
        public Tgpc_vertex vertex;
    }
}
