/*
 * Exercises PDNAnalyzer's simulation settings, whose assembly is referenced under an extern alias
 * so its types are named through pdnanalyzer296::. One test edits a copy step by step and checks
 * how Compare ranks each change, then saves and reloads the copy and applies the loaded fields to
 * a fresh instance. The others work the conductivity and drill current formulas with chosen
 * numbers, and read an equipotential line under a culture that writes decimals with a comma,
 * restoring the thread's culture afterwards.
 */
extern alias pdnanalyzer296;

using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;
using ObsolescenceType = pdnanalyzer296::PDNAnalyzer.Data.Settings.SimulationSettingsBase.ObsolescenceType;
using SimulationSettings = pdnanalyzer296::PDNAnalyzer.Data.Settings.SimulationSettings;
using CurrentDensityUnit = pdnanalyzer296::PDNAnalyzer.Data.Settings.VisualisationSettings.CurrentDensityUnit;
using ConductivitySourceType = pdnanalyzer296::PDNAnalyzer.Data.Settings.ConductivitySettings.ConductivitySourceType;

namespace Melnotro.Tests.PDNAnalyzer296
{
    /// <summary>
    /// The simulation settings 296 keeps per simulator: how far a change outdates the results, the
    /// settings file, the metal's conductivity at the work temperature and the drills' current limit.
    /// </summary>
    public class SimulationSettingsTests
    {
        [Fact]
        public void A_change_outdates_the_results_by_what_it_touches_and_a_settings_file_keeps_the_fields()
        {
            var current = new SimulationSettings();

            // The edits pile up on one instance, so each Compare reports the most far-reaching
            // change so far: a display unit needs only a visual refresh, a current density limit
            // needs a new analysis, and a work temperature needs a full recalculation.
            var edited = new SimulationSettings();
            edited.Visualisation.CurrentDensityUnits = CurrentDensityUnit.APerMil2;
            Assert.Equal(ObsolescenceType.NeedRefreshVisual, current.Compare(edited));
            edited.Conductors.SurfaceLayersMaxCurrentDensity = 5e7;
            Assert.Equal(ObsolescenceType.NeedAnalize, current.Compare(edited));
            edited.Conductors.ConductivitySettings.WorkTemperature = 60;
            Assert.Equal(ObsolescenceType.NeedFullyRecalculate, current.Compare(edited));

            string file = Path.Combine(Path.GetTempPath(), "pdn296-settings-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
                    edited.SaveToStream(stream);
                SimulationSettings loaded;
                using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    loaded = SimulationSettings.LoadFromStream(stream);
                // The save and load round trip must keep every compared field, or Compare would
                // report something other than NoObsoleted.
                Assert.Equal(ObsolescenceType.NoObsoleted, loaded.Compare(edited));

                // Applying the loaded fields to the untouched instance makes it match the edited
                // one, which is checked both by Compare and by reading a field directly.
                current.ApplyFieldsFrom(loaded);
                Assert.Equal(ObsolescenceType.NoObsoleted, current.Compare(edited));
                Assert.Equal(5e7, current.Conductors.SurfaceLayersMaxCurrentDensity);
            }
            finally
            {
                // Deleting in finally removes the temporary file even when an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void The_metal_conducts_less_above_its_base_temperature_and_a_drill_carries_current_on_the_templates_line()
        {
            var conductors = new SimulationSettings().Conductors;
            var conductivity = conductors.ConductivitySettings;
            conductivity.ConductivitySource = ConductivitySourceType.PureCopper;
            // With the work temperature 10 degrees above the base one, the expected work
            // conductivity is the pure copper figure divided by 1.04, about 56538461.5.
            conductivity.WorkTemperature = conductivity.BaseTemperature + 10;
            conductivity.Alpha = 0.4;
            // 0.4 % a degree over 10 degrees: the resistivity grows by 4 %.
            Assert.Equal(58800000 / 1.04, conductivity.WorkConductivity, 3);

            conductivity.ConductivitySource = ConductivitySourceType.Custom;
            conductivity.CustomBaseConductiviy = 1e7;
            // With the custom base temperature equal to the work temperature there is no
            // temperature step, so the work conductivity is the custom base value unchanged.
            conductivity.CustomBaseTemperature = conductivity.WorkTemperature;
            Assert.Equal(1e7, conductivity.WorkConductivity, 3);

            var drills = conductors.DrillMaxCurrentSettings;
            drills.TemplateDrill1Size = 10;
            drills.TemplateDrill1MaxCurrent = 1;
            drills.TemplateDrill2Size = 20;
            drills.TemplateDrill2MaxCurrent = 3;
            // The two templates set a line through (10, 1) and (20, 3), a slope of 0.2 per unit of
            // size. Size 15 gives 2, and size 30, past the second template, extends the line to 3
            // + 10 × 0.2 = 5.
            Assert.Equal(2, drills.GetMaxAvailCurrentForDrill(15), 9);
            Assert.Equal(5, drills.GetMaxAvailCurrentForDrill(30), 9);
            // With both templates at size 10 no line can be drawn, and the asserted result is the
            // first template's current, 1.
            drills.TemplateDrill2Size = 10;
            Assert.Equal(1, drills.GetMaxAvailCurrentForDrill(30), 9);
        }

        [Fact]
        public void An_equipotential_line_typed_with_a_decimal_comma_is_read_under_a_comma_culture()
        {
            var lines = new SimulationSettings().Visualisation.EquipotentialLinesSettings;
            lines.DrawEquipotentialLinesBySpecificPoints = true;
            lines.EquipotentialLinesTextGroups = "1,5V";
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as the decimal separator, so "1,5V" is expected to read as
                // 1.5. The single description in the span 0 to 3 must carry that value.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(1.5, Assert.Single(lines.GetLinesDescriptions(0, 3)).AbsValue, 9);
            }
            finally
            {
                // Restoring the culture keeps later code on this thread from parsing numbers under
                // de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
