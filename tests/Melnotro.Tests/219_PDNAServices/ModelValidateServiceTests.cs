/*
 * Builds current load models with or without pins on each terminal and checks the message
 * IsValidModel gives. Check also asserts that a model is valid exactly when the message is empty.
 * Each failing case has every part checked before it. The messages therefore show the order of
 * checks: power terminal, its pins, ground terminal, its pins, then current.
 */
using PDNA.DataModel;
using PDNA.Services;
using Xunit;

namespace Melnotro.Tests.PDNAServices
{
    /// <summary>
    /// The check of a load or source model before simulation: the first missing part names the error.
    /// </summary>
    public class ModelValidateServiceTests
    {
        private readonly ComponentObject u1 = new ComponentObject("U1", "U1", "Load", "");

        private CurrentLoadModel Load(bool powerPins, bool groundPins, double current)
        {
            // Both terminals belong to U1. An empty pin array keeps the terminal but leaves it
            // without pins.
            var load = new CurrentLoadModel { LoadCurrentParameter = current };
            load.PowerTerminal = new TerminalModel(new NetObject("n1", "V3V3"), u1,
                powerPins ? new[] { new PinObject(u1, "1", "V3V3", "U1-1", "p1", 0, 0) } : new PinObject[0]);
            load.GroundTerminal = new TerminalModel(new NetObject("n2", "GND"), u1,
                groundPins ? new[] { new PinObject(u1, "2", "GND", "U1-2", "p2", 0, 0) } : new PinObject[0]);
            return load;
        }

        private static string Check(CompPinModel model)
        {
            bool valid = PDNAServiceProvider.ValidateService.IsValidModel(model, true, out string message);
            Assert.Equal(valid, message == "");
            return message;
        }

        [Fact]
        public void ACompleteLoadPasses()
        {
            Assert.Equal("", Check(Load(true, true, 0.5)));
        }

        [Fact]
        public void TheFirstMissingPartNamesTheError()
        {
            // A model with no terminals at all fails on the power terminal first, even though the
            // ground terminal is missing too.
            Assert.Equal("Power component missing", Check(new CurrentLoadModel { LoadCurrentParameter = 1 }));
            Assert.Equal("Power component pin(s) missing", Check(Load(false, true, 1)));
            var noGround = Load(true, true, 1);
            noGround.GroundTerminal = null;
            Assert.Equal("Ground component missing", Check(noGround));
            Assert.Equal("Ground component pin(s) missing", Check(Load(true, false, 1)));
            // Zero current is reported only once both terminals have their pins.
            Assert.Equal("Current sink has zero amperage", Check(Load(true, true, 0)));
        }
    }
}
