/*
 * Round-trips analysis models through a key=value config string passed by ref.
 * AnalysisConfig.SetDc, AnalysisConfig.SetAc and SweepConfig.SetParamSweep write a model into that
 * string or fill a model from it, depending on ParamSaveLoadType. Each test saves into one string
 * and then loads it into a fresh model, and Utils.GetParamValue, ParamExists and RemoveParam read
 * or edit single keys in between. The AC tests also cover the port list, which holds at least two
 * ports, and the view model, which shows loaded ports only after Update.
 */
using System.Linq;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using Xunit;

namespace Melnotro.Tests.SimulationCommonDocumentViews
{
    /// <summary>
    /// The simulation settings text the dashboard saves and the netlist generator (289) reads back:
    /// the DC sweep's parameters and the AC sweep's S-parameter ports.
    /// </summary>
    public class AnalysisConfigTests
    {
        /// <summary>
        /// The defaults "1", "2" and "3" differ from any user value, so a saved default can be told
        /// apart from a saved entry.
        /// </summary>
        private static DCSweepParameter Parameter(string name, string from, string to, string step, bool enabled)
        {
            return new DCSweepParameter(name, new DefValueString(from, "1"), new DefValueString(to, "2"), new DefValueString(step, "3")) { Enabled = enabled };
        }

        [Fact]
        public void DcSweepParametersAreSavedAndLoadedBackWithTheFirstEnabledOneAsPrimary()
        {
            var saved = new DCSweep();
            saved.Parameters.Add(Parameter("R1", "", "", "", false));
            saved.Parameters.Add(Parameter("V1", "0", "5", "0.5", true));
            saved.Parameters.Add(Parameter("Temp", "-10", "60", "10", true));
            var config = string.Empty;
            // The config starts empty, and Save writes every DC key into it.
            AnalysisConfig.SetDc(ref config, saved, ParamSaveLoadType.Save);

            // R1 is disabled, so V1, the first enabled parameter, becomes primary. Temp, the next
            // enabled one, fills the secondary keys with its stop of "60".
            Assert.True(Utils.GetParamValue(config, "DC_PrimarySource", out var primary));
            Assert.Equal("V1", primary);
            Assert.True(Utils.GetParamValue(config, "DC_SecondaryStop", out var secondaryStop));
            Assert.Equal("60", secondaryStop);
            // A disabled parameter without user values saves its defaults as its range.
            Assert.True(Utils.GetParamValue(config, "DC_CustomStart0", out var start0));
            Assert.Equal("1", start0);

            var loaded = new DCSweep();
            // Load rebuilds all three parameters in saved order, keeping the disabled R1 with its
            // Enabled flag.
            AnalysisConfig.SetDc(ref config, loaded, ParamSaveLoadType.Load);
            Assert.Equal(new[] { "R1", "V1", "Temp" }, loaded.Parameters.Select(x => x.Name));
            Assert.Equal(new[] { false, true, true }, loaded.Parameters.Select(x => x.Enabled));
            Assert.Equal("0.5", loaded.Parameters[1].Step.Value);
            // ActualValue gives the user value, "-10", here. A value left empty falls back to its
            // default, as the 50 ohm impedance below shows.
            Assert.Equal("-10", loaded.Parameters[2].From.ActualValue);

            // Saving a shorter list leaves no entry of the longer one behind.
            saved.Parameters.RemoveAt(2);
            // Saving two parameters over a config that held three removes the custom keys for
            // index 2. With only V1 enabled, the secondary source is saved empty.
            AnalysisConfig.SetDc(ref config, saved, ParamSaveLoadType.Save);
            Assert.False(Utils.ParamExists(config, "DC_CustomSource2"));
            Assert.True(Utils.GetParamValue(config, "DC_SecondarySource", out var secondary));
            Assert.Equal(string.Empty, secondary);
        }

        [Fact]
        public void AcSweepPortsAreLoadedAtLeastTwoAndSavedWithTheirImpedances()
        {
            // The defaults are set on the model, while the config holds only a start frequency and
            // no port keys.
            var model = new ACSweep
            {
                StartFrequency = new DefValueString(string.Empty, "1K"),
                EndFrequency = new DefValueString(string.Empty, "1G"),
                Points = new DefValueString(string.Empty, "10"),
                Type = ACSweepType.Decade
            };
            var config = "AC_StartFrequency=10";
            // With no port keys, Load still yields ports 1 and 2, each with a 50 ohm default
            // impedance.
            AnalysisConfig.SetAc(ref config, model, ParamSaveLoadType.Load);
            Assert.Equal(new[] { 1, 2 }, model.SpPorts.Select(x => x.Number));
            Assert.Equal("50", model.SpPorts[0].Impedance.ActualValue);
            // The config's "10" overrides the model's "1K" default.
            Assert.Equal("10", model.StartFrequency.ActualValue);

            model.SpPorts[0].Name = "V1";
            // The third port carries a 75 ohm user impedance over its 50 ohm default.
            model.SpPorts.Add(new SpPort(3) { Name = "V2", Impedance = new DefValueString("75", "50") });
            // Saving into the same string updates it and keeps its existing start frequency entry.
            AnalysisConfig.SetAc(ref config, model, ParamSaveLoadType.Save);
            Assert.True(Utils.GetParamValue(config, "AC_SweepType", out var type));
            // Decade is written as "DEC".
            Assert.Equal("DEC", type);

            var loaded = new ACSweep
            {
                StartFrequency = new DefValueString(), EndFrequency = new DefValueString(), Points = new DefValueString()
            };
            AnalysisConfig.SetAc(ref config, loaded, ParamSaveLoadType.Load);
            // Port 2 was never named, and its empty or null name is compared as null.
            Assert.Equal(new[] { "V1", null, "V2" }, loaded.SpPorts.Select(x => string.IsNullOrEmpty(x.Name) ? null : x.Name));
            Assert.Equal("75", loaded.SpPorts[2].Impedance.ActualValue);
            Assert.Equal(ACSweepType.Decade, loaded.Type);
        }

        [Fact]
        public void AcSweepPortsLoadedFromSettingsShowOnTheScreenAfterUpdate()
        {
            var saved = new ACSweep { StartFrequency = new DefValueString(), EndFrequency = new DefValueString(), Points = new DefValueString() };
            saved.SpPorts.AddRange(new[] { new SpPort(1), new SpPort(2), new SpPort(3) });
            var config = string.Empty;
            // Three ports are saved, one more than the minimum.
            AnalysisConfig.SetAc(ref config, saved, ParamSaveLoadType.Save);

            var model = new ACSweep { StartFrequency = new DefValueString(), EndFrequency = new DefValueString(), Points = new DefValueString() };
            // The view model is built before the model is loaded, so it holds none of the saved
            // ports yet.
            var viewModel = new ACSweepViewModel(model, null, null);
            AnalysisConfig.SetAc(ref config, model, ParamSaveLoadType.Load);
            // Update copies the ports loaded into the model onto the view model.
            viewModel.Update();
            Assert.Equal(new[] { 1, 2, 3 }, viewModel.SpPorts.Select(x => x.Number));
        }

        [Fact]
        public void ARelativeParameterSweepIsLoadedBackRelative()
        {
            // The sweep flag is on, and its one parameter is enabled and relative.
            var saved = new AdvancedSettingsModel { Sweep = true };
            saved.Parameters.Add(new SweepParameter("R1", new DefValueString("1k", "1"), new DefValueString("2k", "2"), new DefValueString("100", "3"), SweepType.Linear) { Enabled = true, Relative = true });
            var config = string.Empty;
            SweepConfig.SetParamSweep(ref config, saved, ParamSaveLoadType.Save);

            var loaded = new AdvancedSettingsModel();
            // The Relative flag comes back from the saved string.
            SweepConfig.SetParamSweep(ref config, loaded, ParamSaveLoadType.Load);
            Assert.Equal("R1", loaded.Parameters.Single().Name);
            Assert.True(loaded.Parameters[0].Relative);
        }

        [Fact]
        public void RemovingTheOnlyParameterLeavesAnEmptyConfig()
        {
            var config = "DC_Analysis=True";
            // RemoveParam returns true for a key it found. Removing the only entry leaves the
            // empty string, with no separator behind.
            Assert.True(Utils.RemoveParam(ref config, "DC_Analysis"));
            Assert.Equal(string.Empty, config);
        }
    }
}
