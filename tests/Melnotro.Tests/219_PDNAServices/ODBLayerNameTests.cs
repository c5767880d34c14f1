using PCB;
using PDNA.Services;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.PDNAServices
{
    /// <summary>
    /// The ODB layer names the PDN analyzer hands the simulator: the partition's extension, numbered layers
    /// with their number, partitions without an extension as "unknown".
    /// </summary>
    public class ODBLayerNameTests
    {
        private static string Name(V7_Layer layer) => PDNAServiceProvider.ADService.GetLayerObjectODBNameByLayerPartition(layer);

        [Fact]
        public void LayersAreNamedByTheirPartition()
        {
            Assert.Equal("top", Name(new V7_Layer(TLayerPartition.eV7_TopLayer)));
            Assert.Equal("bottomsolder", Name(new V7_Layer(TLayerPartition.eV7_BottomSolder)));
            Assert.Equal("mid2", Name((Basic.TV7_Layer)TV7_LayerWrapper.MidLayer(2)));
            Assert.Equal("mechanical3", Name(V7_Layer.MechanicalLayer(3)));
            Assert.Equal("unknown", Name(new V7_Layer(TLayerPartition.eV7_ConnectLayer)));
        }
    }
}
