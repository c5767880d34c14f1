/*
 * Builds a current load whose power and ground terminals each hold one pin of the same component,
 * with limits of 3.0 and 3.6 V. It feeds one simulated result per pin and checks the margin
 * derived from the voltage across the load.
 */
using PDNA.DataModel;
using Xunit;

namespace Melnotro.Tests.PDNADataModel
{
    /// <summary>
    /// A current load's result after a simulation: the voltage across it and its margin to the
    /// nearer of its limits.
    /// </summary>
    public class LoadResultTests
    {
        [Fact]
        public void AVoltageNearTheMaximum_GivesItsMarginAsAFractionOfTheMaximum()
        {
            var component = new ComponentObject("U1", "U1", "IC", "");
            var power = new PinObject(component, "1", "VCC", "U1-1", "p1", 0, 0);
            var ground = new PinObject(component, "2", "GND", "U1-2", "p2", 0, 0);
            var load = new CurrentLoadModel
            {
                PowerTerminal = new TerminalModel(new NetObject("n1", "VCC"), component, new[] { power }),
                GroundTerminal = new TerminalModel(new NetObject("n2", "GND"), component, new[] { ground }),
                MinVoltageCriteria = 3.0,
                MaxVoltageCriteria = 3.6,
                LoadCurrentParameter = 1,
            };

            var result = new CurrentLoadResult(load);
            // Power at 3.5 V and ground at 0 V give 3.5 V across the load. The gap is 0.5 V to the
            // 3.0 V minimum and 0.1 V to the 3.6 V maximum, so the maximum is the nearer limit.
            result.AnalyzeResult(new[] { new VirtualPinResult(load, power, 3.5, 1), new VirtualPinResult(load, ground, 0, -1) });

            Assert.Equal(0.1, result.MarginVoltage, 9);
            // The "percent" value is a plain fraction of the maximum: 0.1 / 3.6 ≈ 0.0278, not
            // 2.78.
            Assert.Equal(0.1 / 3.6, result.MarginVolatageInPercent, 9);
        }
    }
}
