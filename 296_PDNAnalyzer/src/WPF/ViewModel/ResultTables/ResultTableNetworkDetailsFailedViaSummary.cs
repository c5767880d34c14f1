/*
 * Builds a table of vias in the network that fail either the drill-size current limit or the via
 * current-density limit. For each via result the constructor converts the hole diameter to mils
 * and looks up the allowed current for that drill size. It then compares the via's current and
 * peak density with their limits, where a limit of zero counts as no limit. Vias passing both
 * checks are skipped. In each failing row, the current cells and the density cells are tagged with
 * the pass/fail state of their own check.
 */
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable;
using PDNA.Common;
using PDNAnalyzer.Data;
using PDNAnalyzer.Resources.Localizations;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Line;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Text;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    /// <summary>
    /// Class for Result Table - Failed Vias
    /// </summary>
    public class ResultTableNetworkDetailsFailedViaSummary : ResultTable
    {
        public ResultTableNetworkDetailsFailedViaSummary(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            // The drill column's unit label follows the board unit: micro-metres for metric
            // boards, mils otherwise.
            string viaDiameterUnit = simulator.GetBoardUnit() == RT_PCB.TUnit.eMetric ? $"{SpecialKeySignatures[SpecialKeys.Micro]}m" : "mil";

            var line = new List<string>();
            line.Add("Net");
            line.Add("Location");
            line.Add("Drill Diameter (" + viaDiameterUnit + ")");
            line.Add("Max Current (A)");
            line.Add("Actual Current (A)");
            line.Add("Margin (%)");
            line.Add("Max Current Density (" + simulator.Settings.Visualisation.GetCurrentDensityUnitString() + ")");
            line.Add("Actual Current Density (" + simulator.Settings.Visualisation.GetCurrentDensityUnitString() + ")");
            line.Add("Margin (%)");
            Header = new Line(line.ToArray());


            var viaResults = simulator.SimulateResult.CsvViasResult.GetResultItemsByNetwork(network);
            foreach (var viaResult in viaResults)
            {
                var viaDiameterInMils = EDP.Utils.CoordToMils(viaResult.HoleDiameter);
                var limitCurrentFromDrill = simulator.Settings.Conductors.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaDiameterInMils);
                // Example: with a 2 A drill limit, 2.5 A through the via fails, while a limit of 0
                // accepts any current.
                var isAcceptedCurrent = (limitCurrentFromDrill == 0) || limitCurrentFromDrill >= viaResult.Current;
                var limitCurrentDensity = Simulator.Settings.Conductors.ViaMaxCurrentDensity;
                var isAcceptedCurrentDensity = (limitCurrentDensity == 0) || limitCurrentDensity >= viaResult.MaxCurrentDensity;

                // A row is written when either check fails, so one row can show a passing group
                // next to a failing one.
                if (isAcceptedCurrent && isAcceptedCurrentDensity)
                {
                    continue;
                }

                AddObjectsLine(
                    viaResult.Net,
                    new Item(CoordsStr(simulator, viaResult.LocationX, viaResult.LocationY)),
                    ((int)simulator.Settings.Visualisation.ConvertSizeFromMilsToDisplay(viaDiameterInMils)).ToString(),

                    limitCurrentFromDrill.DoubleToEngineerString(DefaultSignificantCount),
                    new Item(viaResult.Current.DoubleToEngineerString(DefaultSignificantCount), GetCommonPassFailTags(isAcceptedCurrent)),
                    new Item(PrepareMarginInPercent(limitCurrentFromDrill, viaResult.Current), GetCommonPassFailTags(isAcceptedCurrent)),

                    simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(limitCurrentDensity).DoubleToEngineerString(DefaultSignificantCount),
                    new Item(simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(viaResult.MaxCurrentDensity).DoubleToEngineerString(DefaultSignificantCount), GetCommonPassFailTags(isAcceptedCurrentDensity)),
                    new Item(PrepareMarginInPercent(limitCurrentDensity, viaResult.MaxCurrentDensity), GetCommonPassFailTags(isAcceptedCurrentDensity))
                );
            }
        }

        /// <summary>
        /// Preparation of coords string
        /// </summary>
        private string CoordsStr(SimulatorManager simulator, double x, double y)
        {
            // Same conversion as the drill column: mils to display units, truncated toward zero,
            // formatted as "x : y".
            return $"{(int)simulator.Settings.Visualisation.ConvertSizeFromMilsToDisplay(x)} : {(int)simulator.Settings.Visualisation.ConvertSizeFromMilsToDisplay(y)}";
        }
    }
}
