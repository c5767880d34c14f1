/*
 * Checks that a ClearanceKey is an ordered pair: inverting swaps its types, equality needs both
 * types in the same order, and sorting goes by the first type, then the second.
 */
using System;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Xunit;

namespace Melnotro.Tests.ConstraintsManagerContracts
{
    public class ClearanceKeyTests
    {
        [Fact]
        public void KeyIsAnOrderedPairSortedByItsFirstTypeThenItsSecond()
        {
            var trackToVia = new ClearanceKey(ObjectClearanceType.Track, ObjectClearanceType.Via);
            var viaToTrack = trackToVia.GetInverted();

            Assert.NotEqual(trackToVia, viaToTrack);
            Assert.Equal(trackToVia, viaToTrack.GetInverted());
            Assert.True(trackToVia == new ClearanceKey(ObjectClearanceType.Track, ObjectClearanceType.Via));

            var trackToArc = new ClearanceKey(ObjectClearanceType.Track, ObjectClearanceType.Arc);
            // The two Track keys tie on their first type, so their second types order them;
            // Via-to-Track comes after both.
            Assert.Equal(new[] { trackToArc, trackToVia, viaToTrack },
                new[] { viaToTrack, trackToVia, trackToArc }.OrderBy(key => key));
        }

        [Fact]
        public void ComparingWithAnythingButAKeyThrows()
        {
            IComparable key = new ClearanceKey(ObjectClearanceType.Pad, ObjectClearanceType.Pad);

            // Null is rejected like any other non-key rather than sorted first.
            Assert.Throws<ArgumentException>(() => key.CompareTo(null));
            Assert.Throws<ArgumentException>(() => key.CompareTo(ObjectClearanceType.Pad));
        }
    }
}
