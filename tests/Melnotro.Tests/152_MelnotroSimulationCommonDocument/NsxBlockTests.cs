using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Xunit;

namespace Melnotro.Tests.SimulationCommonDocumentViews
{
    /// <summary>
    /// The body of a schematic text block that starts with the .NSX keyword (the netlist's SPICE blocks, 289).
    /// </summary>
    public class NsxBlockTests
    {
        [Fact]
        public void ABlockThatEndsOnTheKeywordLineHasAnEmptyBody()
        {
            Assert.Equal(string.Empty, NsxUtils.GetNsxText(".NSX"));
        }
    }
}
