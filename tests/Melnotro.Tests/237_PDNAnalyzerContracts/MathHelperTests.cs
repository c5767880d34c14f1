/*
 * Checks the helpers behind the result heat map. Normalizing maps values into 0..1 on a linear or
 * logarithmic scale, and denormalizing inverts the logarithmic mapping. When the minimum equals
 * the maximum, normalizing gives 1 and denormalizing gives that bound. An index in 0..1 picks a
 * colour on the ramp, and anything outside is refused with the outputs left untouched. The
 * triangle area comes from three 3-D points.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using Xunit;

namespace Melnotro.Tests.PDNAnalyzerContracts
{
    /// <summary>
    /// The calculations behind the result heat map: its log scale, its colour ramp and mesh areas.
    /// </summary>
    public class MathHelperTests
    {
        [Fact]
        public void TheLogScaleShiftsRangesBelowOne_AndDenormalizingGivesTheValueBack()
        {
            // -5..5 is shifted to 1..11 before the logarithm.
            double n = MathHelper.LogNormalize(0, -5, 5);
            // The range −5..5 is shifted by 6 to 1..11, so 0 becomes 6 and maps to log10(6) /
            // log10(11) ≈ 0.747.
            Assert.Equal(System.Math.Log10(6) / System.Math.Log10(11), n, 12);
            Assert.Equal(0, MathHelper.LogDenormalize(n, -5, 5), 9);
            // A value inside a range that needs no shift, 10..1000, also comes back unchanged
            // after a round trip.
            Assert.Equal(250, MathHelper.LogDenormalize(MathHelper.LogNormalize(250, 10, 1000), 10, 1000), 9);
        }

        [Fact]
        public void ACollapsedRangeMapsToItsTop()
        {
            Assert.Equal(1, MathHelper.LinearNormalize(3, 2, 2));
            Assert.Equal(1, MathHelper.LogNormalize(3, 2, 2));
            // When the range collapses, denormalizing returns the bound whatever index it is
            // given.
            Assert.Equal(2, MathHelper.LogDenormalize(0.4, 2, 2));
        }

        [Fact]
        public void TheColourRampRunsFromBlueToRed_AndRefusesIndicesOutsideZeroToOne()
        {
            // The −1 starting values show that a successful call really wrote each channel.
            float r = -1, g = -1, b = -1;
            Assert.True(MathHelper.CalculateColorRgbFromIndex(0, ref r, ref g, ref b));
            AssertRgb(0, 0, 0.8, r, g, b);
            Assert.True(MathHelper.CalculateColorRgbFromIndex(1, ref r, ref g, ref b));
            AssertRgb(0.8, 0, 0, r, g, b);
            Assert.False(MathHelper.CalculateColorRgbFromIndex(1.5f, ref r, ref g, ref b));
            // The refused call returns false and leaves the channels at the red written by the
            // previous call.
            AssertRgb(0.8, 0, 0, r, g, b);
        }

        private static void AssertRgb(double r, double g, double b, float actualR, float actualG, float actualB)
        {
            Assert.Equal(r, actualR, 5);
            Assert.Equal(g, actualG, 5);
            Assert.Equal(b, actualB, 5);
        }

        [Fact]
        public void TriangleArea()
        {
            // This is a right triangle with legs 3 and 4 in the z = 0 plane, so the area is 3 · 4
            // / 2 = 6.
            Assert.Equal(6, MathHelper.TriangleArea(Vector3D.Vec3Create(0, 0, 0), Vector3D.Vec3Create(3, 0, 0), Vector3D.Vec3Create(0, 4, 0)), 9);
        }
    }
}
