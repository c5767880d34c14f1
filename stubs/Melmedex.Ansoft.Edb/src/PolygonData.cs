// Stand-in for the Melmedex EDB library: the outline of a polygonal pad.
namespace Melmedex.Ansoft.Edb.Geometry
{
    public class PolygonData
    {
    }
}
