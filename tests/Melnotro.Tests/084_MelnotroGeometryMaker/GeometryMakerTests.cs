/*
 * Checks GeometryMaker end to end. Drawing goes into named groups made by CreateOrFindGroup, and
 * Present replays them into an output: SvgGraphics writes an SVG file, and ObjectExportGraphics
 * collects a list of host geometry operations. Coordinates pass through the maker's WorldTransform
 * first. HitTest answers null when the point lies on no stroke. The rectangle helpers and the
 * quarter-turn rotation rule that the drawing relies on are checked on their own.
 */
using System.Drawing;
using System.IO;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.SVG;
using RT_GeometryMaker;
using SharpDX.Mathematics.Interop;
using Xunit;

namespace Melnotro.Tests.GeometryMaker
{
    /// <summary>
    /// The geometry maker's jobs: groups drawn through their transform and presented as SVG, or as
    /// the host's geometry operations; and the rectangle and rotation rules they rest on.
    /// </summary>
    public class GeometryMakerTests
    {
        /// <summary>
        /// The page rectangle passed to every Present call, with left, top, right and bottom of 0,
        /// 0, 1000 and 1000.
        /// </summary>
        private static readonly RawRectangleF Page = new RawRectangleF(0, 0, 1000, 1000);

        [Fact]
        public void Groups_are_presented_as_svg_through_their_transform()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".svg");
            // The transform scales by 2, so the line from (1, 2) to (5, 10) is expected at (2, 4)
            // to (10, 20).
            using (var maker = new Melnotro.GeometryMaker.GeometryMaker(false) { WorldTransform = new ScaleTransform(0, 0, 2, 2) })
            {
                var group = maker.CreateOrFindGroup(null, "board");
                group.DrawLine(new PenInfo(Color.Red, 1, DashStyleInfo.Solid, 0), 1, 2, 5, 10);
                // "doc1" is the document id that the SVG carries as data-doc-id.
                maker.Present(new SvgGraphics(file, 200, 100, "doc1"), Page, 1f);
            }

            // The file is read only after the using block has disposed the maker.
            var svg = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("data-doc-id=\"doc1\"", svg);
            Assert.Contains("<g id = \"board\"", svg);
            // The match is on exact attribute text, spacing included, as the SVG writer produces
            // it.
            Assert.Contains("<line x1=\"2\" y1=\"4\" x2=\"10\" y2=\"20\"", svg);
            Assert.EndsWith("</svg>", svg.TrimEnd());
        }

        [Fact]
        public void A_variant_group_without_id_and_with_markup_in_its_parameters_exports_as_well_formed_svg()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".svg");
            using (var maker = new Melnotro.GeometryMaker.GeometryMaker(false))
            {
                var group = maker.CreateOrFindGroup(null, "variant A");
                // The value holds <, & and quotes. It must be escaped in the attribute, or
                // XDocument.Load below would throw on the file.
                group.Group.SetExtendedParameter("note", "R1 < R2 & \"C\"");
                group.DrawLine(new PenInfo(Color.Red, 1, DashStyleInfo.Solid, 0), 0, 0, 5, 5);
                maker.Present(new SvgGraphics(file, 200, 100, "doc1"), Page, 1f);
            }

            var svg = System.Xml.Linq.XDocument.Load(file);
            File.Delete(file);
            // Single also fails if more than one element carries data-variant-id.
            var g = System.Linq.Enumerable.Single(svg.Descendants(), e => e.Attribute("data-variant-id") != null);
            Assert.Equal("variant A", (string)g.Attribute("data-variant-id"));
            // The extended parameter "note" comes out as the attribute data-note, and the XML
            // reader decodes it back to the original text.
            Assert.Equal("R1 < R2 & \"C\"", (string)g.Attribute("data-note"));
        }

        [Fact]
        public void Strokes_are_hit_on_the_drawn_line_only()
        {
            using (var maker = new Melnotro.GeometryMaker.GeometryMaker(false))
            {
                var pen = new PenInfo(Color.Red, 1, DashStyleInfo.Solid, 0);
                // A polyline from (0, 0) to (2, 0) to (2, 10) to (10, 10), so the wire's bounds
                // span 0 to 10 on both axes.
                maker.CreateOrFindGroup(null, "wire").DrawLines(pen, new[] { new System.Windows.Point(0, 0), new System.Windows.Point(2, 0), new System.Windows.Point(2, 10), new System.Windows.Point(10, 10) });
                maker.CreateOrFindGroup(null, "arc").DrawArc(pen, 30, 0, 10, 5, 0, 360);

                // (2, 5) lies on the vertical segment from (2, 0) to (2, 10).
                Assert.NotNull(maker.HitTest(new RawVector2(2, 5)));
                // On the first segment's line beyond its end, inside the wire's bounds.
                Assert.Null(maker.HitTest(new RawVector2(8, 0)));
                // The top of the arc's ellipse.
                Assert.NotNull(maker.HitTest(new RawVector2(30, 4.9f)));
            }
        }

        [Fact]
        public void Groups_are_exported_as_host_geometry_operations()
        {
            using (var maker = new Melnotro.GeometryMaker.GeometryMaker(false))
            using (var export = new ObjectExportGraphics())
            {
                var group = maker.CreateOrFindGroup(null, "sheet");
                group.DrawLine(new PenInfo(Color.Blue, 3, DashStyleInfo.Dash, 0), 0, 0, 7, 8);
                maker.Present(export, Page, 1f);

                // The operation list is read through its own GetCount and GetItem, so the loop
                // copies each operation's type into an array to search it.
                var list = export.GetOperationList();
                var kinds = new TGeometryOperationType[list.GetCount()];
                for (int i = 0; i < kinds.Length; i++)
                {
                    kinds[i] = list.GetItem(i).GetOperationType();
                }

                // The group is exported as a begin and end pair around its drawing.
                Assert.Contains(TGeometryOperationType.gotBeginGroup, kinds);
                Assert.Contains(TGeometryOperationType.gotEndGroup, kinds);
                // IndexOf takes the first lines operation; the line is expected as a two-point
                // operation.
                var lines = (IGeometryOperationLines)list.GetItem(System.Array.IndexOf(kinds, TGeometryOperationType.gotLines));
                Assert.Equal(2, lines.GetCount());
                // Point 1 is the line's second end, (7, 8). No world transform is set here, and 8
                // comes through unchanged.
                Assert.Equal(8, lines.GetY(1));
                // The Dash pen style maps to the host's pdsDash, reached through the
                // IGeometryOperation view of the same object.
                Assert.Equal(TPenDashStyle.pdsDash, ((IGeometryOperation)lines).GetPen().GetDashStyle());
            }
        }

        [Fact]
        public void Rectangles_unite_and_touching_edges_intersect()
        {
            var a = new RawRectangleF(0, 0, 10, 10);
            // RawRectangleF takes left, top, right and bottom, so b starts exactly at a's right
            // edge, x = 10.
            var b = new RawRectangleF(10, 5, 20, 30);

            var union = RawRectangleFHelper.Union(a, b);
            // The union takes the smallest left and top and the largest right and bottom: (0, 0,
            // 20, 30).
            Assert.Equal(new[] { 0f, 0f, 20f, 30f }, new[] { union.Left, union.Top, union.Right, union.Bottom });
            // Sharing only the edge x = 10 counts as intersecting, while a one-unit gap (10 to 11)
            // does not.
            Assert.True(RawRectangleFHelper.IsIntersect(a, b));
            Assert.False(RawRectangleFHelper.IsIntersect(a, new RawRectangleF(11, 0, 12, 10)));
        }

        [Fact]
        public void Only_quarter_turns_are_orthogonal_rotations()
        {
            // Minus a quarter turn, -π/2, is the same orientation as 270 degrees.
            Assert.Equal(Rt_Schematic.TRotationBy90.eRotate270, GeometryUtils.GetOrthogonalRotation((float)(-System.Math.PI / 2)));
            // 0.3 radians is not a multiple of a quarter turn, so it is refused rather than
            // rounded.
            Assert.Throws<System.ArgumentException>(() => GeometryUtils.GetOrthogonalRotation(0.3f));
        }
    }
}
