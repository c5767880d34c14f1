/*
 * Checks HarnessSegment's geometry on a vertical segment: point containment with the default and
 * an explicit proximity, its orientation, and endpoints that GetPoints returns in the same order
 * whichever way the segment was built.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Geometry;
using Xunit;

namespace Melnotro.Tests.HarBase
{
    public class HarBaseTests
    {
        private static HarnessSegment Segment(int x1, int y1, int x2, int y2)
            => new HarnessSegment(new HarnessJunction(new Point(x1, y1), null), new HarnessJunction(new Point(x2, y2), null), null);

        [Fact]
        public void SegmentHitsPointsOnItWithinTheProximityAndGivesItsOrientation()
        {
            var segment = Segment(10, 0, 10, 100);
            Assert.True(segment.Contains(new Point(10, 50)));
            // A point 3 units off the line misses under the default proximity.
            Assert.False(segment.Contains(new Point(13, 50)));
            // With a proximity of 5, the same point 3 units away is a hit.
            Assert.True(segment.Contains(new Point(13, 50), 5));
            Assert.True(segment.IsVertical());
            Assert.False(segment.IsHorizontal());
            // Built from (10, 100) to (10, 0), the segment still gives (10, 0) first.
            Assert.Equal((new Point(10, 0), new Point(10, 100)), Segment(10, 100, 10, 0).GetPoints());
        }
    }
}
