/*
 * Checks three shared helpers: the alphanumeric designator comparer, grid snapping of rectangles
 * with negative coordinates, and null values in the multimap, which is created by reflection and
 * called through dynamic.
 */
using System.Linq;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Utils;
using rt_basic;
using Xunit;

namespace Melnotro.Tests.SchBase
{
    /// <summary>
    /// The designator sort order that lists and annotation rest on.
    /// </summary>
    public class BaseUtilsTests
    {
        [Fact]
        public void Designators_sort_by_their_whole_numbers()
        {
            // Digit runs compare as whole numbers, so R1 < r2 < R10 because 1 < 2 < 10, where a
            // plain string compare would put R10 before r2; the lower-case r does not push r2 past
            // R10.
            var sorted = new[] { "R10", "r2", "R1", "C3" }.OrderBy(s => s, AlphaNumericComparatorFast.Instance).ToArray();
            Assert.Equal(new[] { "C3", "R1", "r2", "R10" }, sorted);
        }

        [Fact]
        public void Boxes_below_the_origin_snap_out_and_in_to_the_grid_lines_around_them()
        {
            var box = new TRect { Left = -15, Bottom = -15, Right = 15, Top = 15 };
            // Extending moves each edge out to the next multiple of 10, -15 to -20 and 15 to 20;
            // shrinking moves it in, -15 to -10 and 15 to 10, so negative edges are not simply
            // truncated toward zero.
            var extended = box.ExtendToGrid(10);
            var shrunk = box.ShrinkToGrid(10);
            Assert.Equal((-20, -20, 20, 20), (extended.Left, extended.Bottom, extended.Right, extended.Top));
            Assert.Equal((-10, -10, 10, 10), (shrunk.Left, shrunk.Bottom, shrunk.Right, shrunk.Top));
        }

        [Fact]
        public void A_single_null_value_is_removed_from_a_multimap()
        {
            // BelviMex (163) ships a copy of the same name, hence the lookup by assembly.
            dynamic map = System.Activator.CreateInstance(typeof(IReadOnlyMultiMapFast<,>).Assembly
                .GetType("Melnotro.Sch.Base.Collections.MultiMapFast`2").MakeGenericType(typeof(string), typeof(string)));
            // The cast gives the null a static type of string, so the dynamic call can choose the
            // overload that takes a value.
            map.Add("R1", (string)null);
            Assert.True(map.ContainsValue("R1", (string)null));
            Assert.True(map.Remove("R1", (string)null));
            // Removing the key's only value drops the key as well.
            Assert.False(map.Contains("R1"));
        }
    }
}
