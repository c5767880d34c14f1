/*
 * Gives the managed wrappers their native objects and runs operations on whole polygons. It holds
 * one IPolygonClipperService, obtained from NativeServices when an instance is built. The static
 * Instance is the object that the parameterless wrapper constructors use. Results from Clip and
 * BatchUnionPolygon come back wrapped in new Polygon objects.
 */
using Melnotro.Pcb.Common;
using PolygonClipper_intf;

namespace Melnotro.PolygonClipper;

public class PolygonClipperService
{
    private readonly IPolygonClipperService polygonClipperService;


    public PolygonClipperService()
    {
        // Every native object this class creates comes from the service fetched here.
        polygonClipperService = NativeServices.Instance.CreatePolygonClipperService();
    }

    internal ITris CreateTris(nint gpc_vertex_list)
    {
        return polygonClipperService.CreateTris(gpc_vertex_list);
    }

    internal ITristrips CreateTristrips(nint tristrip)
    {
        return polygonClipperService.CreateTristrips(tristrip);
    }

    public IPolygon CreatePolygon(nint polygon)
    {
        return polygonClipperService.CreatePolygon(polygon);
    }

    internal IContour CreateContour(nint contour)
    {
        return polygonClipperService.CreateContour(contour);
    }

    public Polygon Clip(
        PolygonClipperTypes.Tgpc_op operation,
        Polygon a,
        Polygon b
    )
    {
        return new Polygon(polygonClipperService.Clip(operation, a.Implementation, b.Implementation));
    }

    /// <summary>
    /// Passes the array through an adapter instead of building a native list, so the native side
    /// reads items one at a time by index.
    /// </summary>
    public Polygon BatchUnionPolygon(Polygon[] polygons)
    {
        return new Polygon(polygonClipperService.BatchUnionPolygon(new PolygonList(polygons)));
    }

    /// <summary>
    /// Initialised when the class is first used; the Contour, Polygon, Tris and Tristrips
    /// constructors with a handle all go through it.
    /// </summary>
    public static PolygonClipperService Instance = new();

    /// <summary>
    /// Holds the caller's array itself, not a copy; a null array or a null element throws
    /// NullReferenceException when the native side asks for the count or for that item.
    /// </summary>
    private class PolygonList : IPolygonList
    {
        private Polygon[] c;

        public PolygonList(Polygon[] polygons)
        {
            c = polygons;
        }

        int IPolygonList.GetCount()
        {
            return c.Length;
        }

        IPolygon IPolygonList.GetItem(int index)
        {
            return c[index].Implementation;
        }
    }
}
