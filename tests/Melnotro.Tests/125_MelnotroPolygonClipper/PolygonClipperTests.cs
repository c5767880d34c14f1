/*
 * Builds rectangles and triangles, then checks what the clipper and the polygon and contour
 * methods answer for them: areas after intersection, difference, xor and union, point containment
 * after an in-place clip, vertex-order equality, rotation about a pivot, and the two overlap
 * tests. The static constructor runs before the first test creates an instance, so NativeServices
 * is set before any polygon is built, and every test after it shares that one setting.
 */
using Host.Pcb;
using Melnotro.Pcb.Common;
using Melnotro.PolygonClipper;
using PolygonClipperTypes;
using Xunit;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.Tests.PolygonClipper
{
    /// <summary>
    /// Clipping the polygons a test gives, through 125's wrappers over the host's clipper, as the
    /// host hands it over with its native services.
    /// </summary>
    public class PolygonClipperTests
    {
        static PolygonClipperTests()
        {
            NativeServices.SetServices(new HostNativeServices());
        }

        /// <summary>
        /// Adds the three vertices to a single contour in the order given; the first vertex is not
        /// repeated at the end.
        /// </summary>
        private static Polygon Triangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            var contour = new Contour();
            contour.AddVertex(Point2D(x1, y1));
            contour.AddVertex(Point2D(x2, y2));
            contour.AddVertex(Point2D(x3, y3));
            var polygon = new Polygon();
            polygon.AddContour(contour);
            return polygon;
        }

        [Fact]
        public void OverlappingRectanglesClipToTheAreasOfEachOperation()
        {
            // Both squares are 10 by 10, area 100, and they overlap in the 5 by 5 square from
            // (5,5) to (10,10), area 25.
            var a = Utils.CreateRectangularPolygon(0, 0, 10, 10);
            var b = Utils.CreateRectangularPolygon(5, 5, 15, 15);

            Assert.Equal(25, a.Clip(Tgpc_op.gpc_int, b).SolidArea(), 6);
            // The service form takes the operation first, then subject and clip; for a difference
            // that order matters, since a minus b is 100 − 25 = 75.
            Assert.Equal(75, PolygonClipperService.Instance.Clip(Tgpc_op.gpc_diff, a, b).SolidArea(), 6);
            // Xor keeps each square less the overlap: 200 − 2 × 25 = 150.
            Assert.Equal(150, a.Clip(Tgpc_op.gpc_xor, b).SolidArea(), 6);
            // The union of a and b is 100 + 100 − 25 = 175; the 1 by 1 square at x 20 adds 1 for
            // 176 and lies apart from them, so the result holds two pieces.
            var union = PolygonClipperService.Instance.BatchUnionPolygon(new[] { a, b, Utils.CreateRectangularPolygon(20, 0, 21, 1) });
            Assert.Equal(176, union.SolidArea(), 6);
            Assert.Equal(2, union.Count());

            // Clip leaves its polygon as it was; ClipInside puts the result in its place.
            Assert.Equal(100, a.SolidArea(), 6);
            // Cutting the 2 by 2 square from (2,2) to (4,4) out of a leaves 100 − 4 = 96; (3,3)
            // falls in the hole and (1,1) does not.
            a.ClipInside(Tgpc_op.gpc_diff, Utils.CreateRectangularPolygon(2, 2, 4, 4));
            Assert.Equal(96, a.SolidArea(), 6);
            Assert.False(a.PointIn(3, 3));
            Assert.True(a.PointIn(1, 1));
        }

        [Fact]
        public void SamePolygonComparesVertexByVertexInOrder()
        {
            var a = Utils.CreateRectangularPolygon(0, 0, 10, 5);
            // A replica compares equal to its source vertex by vertex.
            Assert.True(Utils.SamePolygon(a, a.Replicate()));
            // The TRectangle overload, with p1 and p2 as corners, yields the same vertices in the
            // same order as the four-number form.
            Assert.True(Utils.SamePolygon(a, Utils.CreateRectangularPolygon(new TRectangle { p1 = Point2D(0, 0), p2 = Point2D(10, 5) })));
            // The same rectangle from its other corner starts at another vertex.
            Assert.False(Utils.SamePolygon(a, Utils.CreateRectangularPolygon(10, 5, 0, 0)));
            // The vertices of the rectangle from (0,0) to (10,5) run clockwise.
            Assert.True(a.GetContour(0).IsCW());
        }

        [Fact]
        public void RotationKeepsItsPivotFixed()
        {
            var contour = Utils.CreateRectangularPolygon(10, 10, 20, 12).GetContour(0);
            // Vertex 0 is the pivot (10,10) and stays put; a positive angle in degrees turns
            // counterclockwise, so vertex 1 at (10,12), 2 above the pivot, goes to (8,10), and
            // vertex 3 at (20,10), 10 to its right, goes to (10,20).
            contour.RotateAboutPoint(90, Point2D(10, 10));
            Assert.Equal(10, contour.GetVertex(0).x, 9);
            Assert.Equal(10, contour.GetVertex(0).y, 9);
            Assert.Equal(8, contour.GetVertex(1).x, 9);
            Assert.Equal(10, contour.GetVertex(1).y, 9);
            Assert.Equal(10, contour.GetVertex(3).x, 9);
            Assert.Equal(20, contour.GetVertex(3).y, 9);

            // This method takes the pivot as x and y before the angle; turning −90 about the same
            // pivot brings vertex 3 back to (20,10).
            contour.RotateContourAroundXY(10, 10, -90);
            Assert.Equal(20, contour.GetVertex(3).x, 9);
            Assert.Equal(10, contour.GetVertex(3).y, 9);
        }

        [Fact]
        public void TouchWithComparesBoundingRectanglesOnly()
        {
            // Two triangles on either side of the line x + y = 10: their boxes overlap, they do not.
            var lower = Triangle(0, 0, 9, 0, 0, 9);
            var upper = Triangle(10, 10, 1, 10, 10, 1);
            // The lower triangle's box spans 0 to 9 on both axes and the upper's 1 to 10, so the
            // boxes overlap though the shapes lie on opposite sides of the line.
            Assert.True(lower.TouchWith(upper));
            Assert.False(lower.Touch(upper));
            // This triangle shares area near the origin with the lower one, so Touch is true.
            Assert.True(lower.Touch(Triangle(0, 0, 5, 5, 0, 5)));
        }
    }
}
