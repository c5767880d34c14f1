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
        private static readonly RawRectangleF Page = new RawRectangleF(0, 0, 1000, 1000);

        [Fact]
        public void Groups_are_presented_as_svg_through_their_transform()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".svg");
            using (var maker = new Melnotro.GeometryMaker.GeometryMaker(false) { WorldTransform = new ScaleTransform(0, 0, 2, 2) })
            {
                var group = maker.CreateOrFindGroup(null, "board");
                group.DrawLine(new PenInfo(Color.Red, 1, DashStyleInfo.Solid, 0), 1, 2, 5, 10);
                maker.Present(new SvgGraphics(file, 200, 100, "doc1"), Page, 1f);
            }

            var svg = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("data-doc-id=\"doc1\"", svg);
            Assert.Contains("<g id = \"board\"", svg);
            Assert.Contains("<line x1=\"2\" y1=\"4\" x2=\"10\" y2=\"20\"", svg);
            Assert.EndsWith("</svg>", svg.TrimEnd());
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

                var list = export.GetOperationList();
                var kinds = new TGeometryOperationType[list.GetCount()];
                for (int i = 0; i < kinds.Length; i++)
                {
                    kinds[i] = list.GetItem(i).GetOperationType();
                }

                Assert.Contains(TGeometryOperationType.gotBeginGroup, kinds);
                Assert.Contains(TGeometryOperationType.gotEndGroup, kinds);
                var lines = (IGeometryOperationLines)list.GetItem(System.Array.IndexOf(kinds, TGeometryOperationType.gotLines));
                Assert.Equal(2, lines.GetCount());
                Assert.Equal(8, lines.GetY(1));
                Assert.Equal(TPenDashStyle.pdsDash, ((IGeometryOperation)lines).GetPen().GetDashStyle());
            }
        }

        [Fact]
        public void Rectangles_unite_and_touching_edges_intersect()
        {
            var a = new RawRectangleF(0, 0, 10, 10);
            var b = new RawRectangleF(10, 5, 20, 30);

            var union = RawRectangleFHelper.Union(a, b);
            Assert.Equal(new[] { 0f, 0f, 20f, 30f }, new[] { union.Left, union.Top, union.Right, union.Bottom });
            Assert.True(RawRectangleFHelper.IsIntersect(a, b));
            Assert.False(RawRectangleFHelper.IsIntersect(a, new RawRectangleF(11, 0, 12, 10)));
        }

        [Fact]
        public void Only_quarter_turns_are_orthogonal_rotations()
        {
            Assert.Equal(Rt_Schematic.TRotationBy90.eRotate270, GeometryUtils.GetOrthogonalRotation((float)(-System.Math.PI / 2)));
            Assert.Throws<System.ArgumentException>(() => GeometryUtils.GetOrthogonalRotation(0.3f));
        }
    }
}
