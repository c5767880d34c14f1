/*
 * Wraps a native polygon, a list of contours, behind a managed class and adds a cheap overlap
 * test. Every Polygon method forwards to its IPolygon, passing the Implementation of any Contour
 * or Polygon argument and wrapping each IPolygon, IContour or ITristrips result in a new managed
 * object. The public constructor gets its native object from PolygonClipperService.Instance.
 */
using static Melnotro.Pcb.Common.RT_Geometry;
using PolygonClipper_intf;

namespace Melnotro.PolygonClipper;

public static class PolygonHelper
{
    /// <summary>
    /// Tests only whether the two bounding rectangles intersect, so two polygons whose boxes
    /// overlap count as touching even when their shapes do not; Polygon.Touch asks the native
    /// object instead.
    /// </summary>
    public static bool TouchWith(this Polygon __self, Polygon touchWith)
    {
        var boundingRECT1 = __self.GetBoundingRectangle();
        var boundingRECT2 = touchWith.GetBoundingRectangle();
        // Inside this static class, this call binds to the rectangle overload imported from
        // RT_Geometry, not to Polygon.Intersect, which takes a segment.
        return Intersect(boundingRECT1, boundingRECT2);
    }
}

public class Polygon
{
    public Polygon(nint polygon = 0) : this(PolygonClipperService.Instance.CreatePolygon(polygon))
    {
    }

    /// <summary>
    /// Public, unlike the matching Contour constructor, so outside code can wrap any IPolygon
    /// directly.
    /// </summary>
    public Polygon(IPolygon value)
    {
        Implementation = value;
    }

    public int GetCapacity()
    {
        return Implementation.GetCapacity();
    }

    public void SetCapacity(int Value)
    {
        Implementation.SetCapacity(Value);
    }

    public void SetContour(int Index, Contour Value)
    {
        Implementation.SetContour(Index, Value.Implementation);
    }

    /// <summary>
    /// Builds a new Contour wrapper on each call, so two calls with the same index return different
    /// managed objects.
    /// </summary>
    public Contour GetContour(int Index)
    {
        return new Contour(Implementation.GetContour(Index));
    }

    public nint GetTag()
    {
        return Implementation.GetTag();
    }

    public void SetTag(nint Value)
    {
        Implementation.SetTag(Value);
    }

    public int Count()
    {
        return Implementation.Count();
    }

    public void AddContour(Contour Contour)
    {
        Implementation.AddContour(Contour.Implementation);
    }

    public void DelContour(int Index)
    {
        Implementation.DelContour(Index);
    }

    public void InsertContour(int Index, Contour Contour)
    {
        Implementation.InsertContour(Index, Contour.Implementation);
    }

    public void AddPoly(Polygon Poly)
    {
        Implementation.AddPoly(Poly.Implementation);
    }

    public void Clear()
    {
        Implementation.Clear();
    }

    public TRectangle AABB(double AExpansion, bool WithHoles)
    {
        return Implementation.AABB(AExpansion, WithHoles);
    }

    public bool Touch(Polygon Poly)
    {
        return Implementation.Touch(Poly.Implementation);
    }

    public double SolidArea()
    {
        return Implementation.SolidArea();
    }

    public Polygon Replicate()
    {
        return new Polygon(Implementation.Replicate());
    }

    public bool PointIn(double HitX, double HitY)
    {
        return Implementation.PointIn(HitX, HitY);
    }

    public double DistanceTo(double HitX, double HitY)
    {
        return Implementation.DistanceTo(HitX, HitY);
    }

    public void Transform(TMatrix2D m)
    {
        Implementation.Transform(m);
    }

    public void RemoveDuplicatesVerteces()
    {
        Implementation.RemoveDuplicatesVerteces();
    }

    public bool Intersect(TSegment2D ASegment)
    {
        return Implementation.Intersect(ASegment);
    }

    /// <summary>
    /// Returns the result as a new Polygon, while ClipInside below returns nothing and hands the
    /// operation to this polygon's own native object.
    /// </summary>
    public Polygon Clip(PolygonClipperTypes.Tgpc_op operation, Polygon clip_polygon)
    {
        return new Polygon(Implementation.Clip(operation, clip_polygon.Implementation));
    }

    public void ClipInside(PolygonClipperTypes.Tgpc_op operation, Polygon clip_polygon)
    {
        Implementation.ClipInside(operation, clip_polygon.Implementation);
    }

    public Polygon CleanSelfIntersection()
    {
        return new Polygon(Implementation.CleanSelfIntersection());
    }

    /// <summary>
    /// Each of the three overloads wraps the native strips in a new Tristrips; they differ only in
    /// the direction argument passed through.
    /// </summary>
    public Tristrips BuildTristrips()
    {
        return new Tristrips(Implementation.BuildTristrips());
    }

    public Tristrips BuildTristrips(TVector2D Vec)
    {
        return new Tristrips(Implementation.BuildTristrips(Vec));
    }

    public Tristrips BuildTristrips(TLine2D Direction)
    {
        return new Tristrips(Implementation.BuildTristrips(Direction));
    }

    public TRectangle GetBoundingRectangle()
    {
        return Implementation.GetBoundingRectangle();
    }

    public nint GPCData()
    {
        return Implementation.GPCData();
    }

    public void RemoveCoincidentVertices(double tolerance)
    {
        Implementation.RemoveCoincidentVertices(tolerance);
    }

    /// <summary>
    /// The native polygon; it is set once in the constructor and never replaced.
    /// </summary>
    public IPolygon Implementation { get; }
}
