using Melnotro.MaterialLibrary.Module.Settings.SystemOptions;
using Xunit;

namespace Melnotro.Tests.MaterialLibraryModule
{
    /// <summary>
    /// The precision the material library shows values with in the host: without the host's PCB
    /// options five metric and three imperial fractional digits, each digit a tenth of accuracy.
    /// </summary>
    public class PcbPrecisionProviderTests
    {
        [Fact]
        public void Without_options_values_get_five_metric_and_three_imperial_digits()
        {
            var precision = new PcbPrecisionProvider(null, "");

            Assert.Equal(5, precision.MetricDigits);
            Assert.Equal(3, precision.ImperialDigits);
            Assert.Equal(1e-5, precision.MetricAccuracy, 12);
            Assert.Equal(1e-3, precision.ImperialAccuracy, 12);
        }
    }
}
