/*
 * Wraps a native collection of triangle lists, as returned by Polygon.BuildTristrips. Each
 * Tristrips forwards its calls to one ITristrips. Tris arguments pass their Implementation, and
 * GetTris and Replicate wrap the native results in new managed objects. The public constructor
 * gets its native object from PolygonClipperService.Instance.
 */
using static Melnotro.Pcb.Common.RT_Geometry;
using PolygonClipper_intf;

namespace Melnotro.PolygonClipper;

public class Tristrips
{
    public Tristrips(nint tristrip = 0) : this(PolygonClipperService.Instance.CreateTristrips(tristrip))
    {
    }

    internal Tristrips(ITristrips value)
    {
        Implementation = value;
    }

    /// <summary>
    /// Creates a new Tris wrapper on every call, even for the same index.
    /// </summary>
    public Tris GetTris(int Index)
    {
        return new Tris(Implementation.GetTris(Index));
    }

    public void SetTris(int Index, Tris Value)
    {
        Implementation.SetTris(Index, Value.Implementation);
    }

    public void AddTris(Tris Value)
    {
        Implementation.AddTris(Value.Implementation);
    }

    /// <summary>
    /// Passes the argument's native object, so which entry is removed is decided by the native
    /// RemoveTris.
    /// </summary>
    public void RemoveTris(Tris Value)
    {
        Implementation.RemoveTris(Value.Implementation);
    }

    public int Count()
    {
        return Implementation.Count();
    }

    public void AddTristrips(Tristrips Tristrips)
    {
        Implementation.AddTristrips(Tristrips.Implementation);
    }

    public Tristrips Replicate()
    {
        return new Tristrips(Implementation.Replicate());
    }

    public void Transform(TMatrix2D m)
    {
        Implementation.Transform(m);
    }

    public nint GPCData()
    {
        return Implementation.GPCData();
    }

    /// <summary>
    /// The native collection; it is set once in the constructor.
    /// </summary>
    public ITristrips Implementation { get; }
}
