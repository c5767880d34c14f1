/*
 * Fills a two-column Parameter/Value table with the simulator's conductor settings once, in the
 * constructor, with no later updates. Each value is formatted by StringUtils with a fixed number
 * of digits and followed by its unit. Temperatures carry the Celsius placeholder, which GetValue
 * turns into a symbol for WPF or HTML. Current densities are converted to display units by the
 * visualisation settings, which also supply the unit text.
 */
using PDNA.Common;
using System;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public class ResultTableGlobalSettings : ResultTable
    {
        public ResultTableGlobalSettings(Source_Code.SimulatorManager simulator, String tableId) : base(simulator, tableId)
        {
            Header = new Line("Parameter", "Value");

            AddStringsLine("Metal conductivity", StringUtils.DoubleToEngineerString(simulator.Settings.Conductors.ConductivitySettings.WorkConductivity, 3) + " S/m");
            AddStringsLine("Metal base temperature", StringUtils.DoubleToEngineerString(simulator.Settings.Conductors.ConductivitySettings.BaseTemperature, 1) + " " + SpecialKeySignatures[SpecialKeys.Celsius]);
            AddStringsLine("Metal work temperature", StringUtils.DoubleToEngineerString(simulator.Settings.Conductors.ConductivitySettings.WorkTemperature, 1) + " " + SpecialKeySignatures[SpecialKeys.Celsius]);
            AddStringsLine("Metal base conductivity", StringUtils.DoubleToEngineerString(simulator.Settings.Conductors.ConductivitySettings.BaseConductiviy, 3) + " S/m");
            AddStringsLine("Metal temperature coefficient", StringUtils.DoubleToEngineerString(simulator.Settings.Conductors.ConductivitySettings.Alpha, 2) + " %/" + SpecialKeySignatures[SpecialKeys.Celsius]);

            AddStringsLine("Conductor Max Current Density for Surfase Layers",
                StringUtils.DoubleToEngineerString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity), DefaultSignificantCount)
                + " " + simulator.Settings.Visualisation.GetCurrentDensityUnitString());

            AddStringsLine("Conductor Max Current Density for Internal Layers",
                StringUtils.DoubleToEngineerString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(simulator.Settings.Conductors.InternalLayersMaxCurrentDensity), DefaultSignificantCount)
                + " " + simulator.Settings.Visualisation.GetCurrentDensityUnitString());

            // On metric boards the via wall thickness, held in mils, is converted through board
            // coordinates to millimetres and multiplied by 1000 to give micrometres. It is then
            // shown with the Micro placeholder before "m". On other boards it is shown in mils
            // unchanged.
            bool microns = (simulator.GetBoardUnit() == TUnit.eMetric);
            string viaWallThicknessUnit = microns ? SpecialKeySignatures[SpecialKeys.Micro] + "m" : "mil";
            double viaWallThickness = microns ? EDP.Utils.CoordToMMs(EDP.Utils.MilsToCoord(simulator.Settings.Conductors.ViaWallThickness)) * 1000 : simulator.Settings.Conductors.ViaWallThickness;

            AddStringsLine("Via wall thickness", StringUtils.DoubleToEngineerString(viaWallThickness, DefaultSignificantCount) + " " + viaWallThicknessUnit);
            AddStringsLine("Max Via Current Density", StringUtils.DoubleToEngineerString(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(simulator.Settings.Conductors.ViaMaxCurrentDensity), DefaultSignificantCount) + " " + simulator.Settings.Visualisation.GetCurrentDensityUnitString());
        }
    }
}
