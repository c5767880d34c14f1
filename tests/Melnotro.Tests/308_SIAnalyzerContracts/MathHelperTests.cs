/*
 * Checks three MathHelper routines on small inputs traced by hand: scaling a disc into mils with a
 * flat box around it, picking the largest list value outside a set of excluded indices, and
 * testing whether two index sets touch through a neighbour table.
 */
using System.Collections.Generic;
using SIAnalyzer.Contracts.Helpers;
using Xunit;

namespace Melnotro.Tests.SIAnalyzerContracts
{
    /// <summary>
    /// The SI analyzer's geometry and search rules: probe positions on the board, the largest
    /// result outside excluded indices, contact between item sets.
    /// </summary>
    public class MathHelperTests
    {
        [Fact]
        public void AnObjectPositionIsInMils_WithAFlatBoxAroundItsDisc()
        {
            // Each argument is divided by 10000, giving centre (1.5, −2) and a squared radius of
            // 4. The radius is therefore 2, so the box's X min is 1.5 − 2 = −0.5 and its Y max is
            // −2 + 2 = 0.
            var position = MathHelper.GetObjectPosition(15000, -20000, 40000);
            Assert.Equal(1.5, position.CenterXInMils, 9);
            Assert.Equal(-2, position.CenterYInMils, 9);
            Assert.Equal(4, position.RadiusSqrInMils, 9);
            Assert.Equal(-0.5, position.BoundingBox.DimensionX.Min, 9);
            Assert.Equal(0, position.BoundingBox.DimensionY.Max, 9);
            Assert.Equal(0, position.BoundingBox.DimensionZ.Max, 9);
        }

        [Fact]
        public void TheLargestValueSkipsExcludedIndices_AndNoneIsLeftWhenAllAre()
        {
            var values = new List<double> { 3, 9, 9, 1 };
            // Of the two tied 9s, the first one, at index 1, is reported.
            Assert.Equal(9, MathHelper.FindMaxDouble(values, new HashSet<int>(), out var index));
            Assert.Equal(1, index);
            Assert.Equal(3, MathHelper.FindMaxDouble(values, new HashSet<int> { 1, 2 }, out index));
            Assert.Equal(0, index);
            // When every index is excluded, the result is null and the out index is −1.
            Assert.Null(MathHelper.FindMaxDouble(values, new HashSet<int> { 0, 1, 2, 3 }, out index));
            Assert.Equal(-1, index);
        }

        [Fact]
        public void SetsTouchWhenTheyShareAnItemOrANeighbour()
        {
            var neighbours = new[] { new HashSet<int> { 1 }, new HashSet<int> { 0, 2 }, new HashSet<int> { 1 }, new HashSet<int>() };
            // Entry i of the table lists the neighbours of item i. Item 0's neighbour 1 is in the
            // second set, so they touch; in the next case neither set holds an item of, or a
            // neighbour of, the other.
            Assert.True(MathHelper.IsSetsContacts(new HashSet<int> { 0 }, new HashSet<int> { 1, 3 }, neighbours));
            Assert.False(MathHelper.IsSetsContacts(new HashSet<int> { 0 }, new HashSet<int> { 2, 3 }, neighbours));
        }
    }
}
