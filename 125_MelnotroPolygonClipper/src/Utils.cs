/*
 * Adds helpers that compare polygons and build rectangles from the wrapper classes. SamePolygon
 * checks contour by contour and vertex by vertex, and CreateRectangularPolygon builds one
 * four-vertex contour and puts it into a new Polygon.
 */
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.PolygonClipper;

public static class Utils
{
    /// <summary>
    /// Exact and order-sensitive: a square listed from (0,0) and the same square listed from (1,0)
    /// compare as different. Two polygons with no contours compare as equal.
    /// </summary>
    public static bool SamePolygon(Polygon p1, Polygon p2)
    {
        if (p1.Count() != p2.Count())
        {
            return false;
        }

        for (var j = 0; j < p1.Count(); j++)
        {
            var c1 = p1.GetContour(j);
            var c2 = p2.GetContour(j);
            if (c1.GetHole() != c2.GetHole())
            {
                return false;
            }

            if (c1.Count() != c2.Count())
            {
                return false;
            }

            for (var i = 0; i < c1.Count(); i++)
            {
                // Uses exact floating-point equality, so values of 0.1+0.2 and 0.3 count as
                // different.
                if (c1.GetVertex(i).x != c2.GetVertex(i).x)
                {
                    return false;
                }

                if (c1.GetVertex(i).y != c2.GetVertex(i).y)
                {
                    return false;
                }
            }
        }

        return true;
    }

    public static Polygon CreateRectangularPolygon(double x1, double y1, double x2, double y2)
    {
        // Vertex order is (x1,y1), (x1,y2), (x2,y2), (x2,y1); for x1=0, y1=0, x2=2, y2=1 that
        // gives (0,0), (0,1), (2,1), (2,0).
        var contour = new Contour();
        // Reserves room for the four vertices added next.
        contour.SetCapacity(4);
        contour.SetHole(0);
        contour.AddVertex(Point2D(x1, y1));
        contour.AddVertex(Point2D(x1, y2));
        contour.AddVertex(Point2D(x2, y2));
        contour.AddVertex(Point2D(x2, y1));

        var poly = new Polygon();
        poly.AddContour(contour);

        return poly;
    }

    public static Polygon CreateRectangularPolygon(TRectangle rect)
    {
        // Uses the p1 and p2 corners as given; the corners are not reordered.
        return CreateRectangularPolygon(rect.p1.x, rect.p1.y, rect.p2.x, rect.p2.y);
    }
}
