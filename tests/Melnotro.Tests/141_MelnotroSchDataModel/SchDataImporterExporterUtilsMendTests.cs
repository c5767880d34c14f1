/*
 * Checks that the prefixed simulation pins R:p and R:n take their list positions, 1 and 2, in the
 * returned port map, in place of the given ones.
 */
using Melnotro.Sch.DataModel.ImportExport;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    public class SchDataImporterExporterUtilsMendTests
    {
        [Fact]
        public void Prefixed_simulation_pins_take_their_positions_in_the_port_map()
        {
            Assert.Equal("(p:1), (n:2)", SchDataImporterExporterUtils.TranslateSimulationPinsToPortMap("[R:p,R:n]", "(p:1) (n:1)"));
        }
    }
}
