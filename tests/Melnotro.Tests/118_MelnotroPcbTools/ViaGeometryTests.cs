using Host.Pcb;
using Melnotro.Pcb.Tools.Common;
using Xunit;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.Tests.PcbTools
{
    /// <summary>
    /// The geometry the via tools place by: the stitching grid's start (rounded up to the step) and a
    /// contour's distance to a point and its closest point (fencing along a shape).
    /// </summary>
    public class ViaGeometryTests
    {
        private static HostContour Contour(params double[] xy)
        {
            var contour = new HostContour();
            for (int i = 0; i < xy.Length; i += 2)
                contour.AddVertex(Point2D(xy[i], xy[i + 1]), false);
            return contour;
        }

        [Fact]
        public void GridUpRoundsTowardPositiveInfinityOnBothSidesOfZero()
        {
            Assert.Equal(10, Utils.GridUp(7, 5));
            Assert.Equal(-5, Utils.GridUp(-7, 5));
            Assert.Equal(-10, Utils.GridUp(-10, 5));
            Assert.Equal(7, Utils.GridUp(7, 0));
        }

        [Fact]
        public void AClosedContoursDistanceCountsItsClosingEdgeAndAnOpenOnesToo()
        {
            var closed = Contour(0, 0, 100, 0, 100, 100, 0, 100, 0, 0);
            Assert.True(closed.IsClosedContour());
            Assert.Equal(10, closed.DistanceTo(-10, 50), 6);
            Assert.Equal(0, closed.DistanceTo(50, 0), 6);

            var open = Contour(0, 0, 100, 0, 100, 100);
            Assert.False(open.IsClosedContour());
            Assert.Equal(0, open.DistanceTo(50, 50), 6);
        }

        [Fact]
        public void TheClosestPointOnAContourGivesItsSegmentAndTheLengthWalkedToIt()
        {
            var path = Contour(0, 0, 300, 0, 300, 400);

            var point = Utils.FindClosestPointOnContour(path, 350, 100, out int segment, out double length);

            Assert.Equal((300.0, 100.0), (point.x, point.y));
            Assert.Equal(1, segment);
            Assert.Equal(400, length, 6);

            // Only the open path is walked: a point by its closing edge is measured to the nearest vertex.
            Utils.FindClosestPointOnContour(path, 100, 300, out segment, out _);
            Assert.Equal(1, segment);
        }
    }
}
