using System.Linq;
using PDNAnalyzer.Contracts.Helpers;
using Xunit;

namespace Melnotro.Tests.PDNAnalyzerContracts
{
    public class AlphaNumericComparatorTests
    {
        [Fact]
        public void DesignatorsSortByTheValueOfTheirNumbers_PaddedAfterUnpadded()
        {
            // The runs of digits compare by their value, so R2 < R7 < R10. R007 equals R7 in value
            // and is placed after it. R1A follows R1.
            var sorted = new object[] { "R10", "R007", "R2", "R1A", "R7", "R1" }.OrderBy(x => x, new AlphaNumericComparator());
            Assert.Equal(new object[] { "R1", "R1A", "R2", "R7", "R007", "R10" }, sorted);
        }
    }
}
