using System.Linq;
using Melnotro.Sch.Base.Utils;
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
            var sorted = new[] { "R10", "r2", "R1", "C3" }.OrderBy(s => s, AlphaNumericComparatorFast.Instance).ToArray();
            Assert.Equal(new[] { "C3", "R1", "r2", "R10" }, sorted);
        }
    }
}
