/*
 * Lists every via result as a row with its net, position, both layers, the voltage at each end,
 * current and peak current density. Density values over the via's criterion are marked, and the
 * table is then sorted.
 */
using PDNA.Common;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.Report;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public class ResultTableVias : ResultTable
    {
        public ResultTableVias(SimulatorManager simulator, string tableId) : base(simulator, tableId)
        {
            // The density header includes the display unit and is kept in a variable so that the
            // sort at the end names exactly the same column.
            var currentDensityHeader = "Current Density (" + simulator.Settings.Visualisation.GetCurrentDensityUnitString() + ")";
            Header = new Line("Net", "X", "Y", "Layer1", "Layer2", "Voltage1 (V)", "Voltage2 (V)", "Current (A)", "" + currentDensityHeader);
            var xOff = simulator.Board.GetState_XOrigin();
            var yOff = simulator.Board.GetState_YOrigin();
            foreach (var via in simulator.SimulateResult.ViasResult)
            {
                // The hyperlink target is the via's mils position converted to board coordinates
                // and shifted by the board origin. The X and Y cells show the raw mils values.
                var x = EDP.Utils.MilsToCoord(via.LocationX) + xOff;
                var y = EDP.Utils.MilsToCoord(via.LocationY) + yOff;
                var line = AddLine();
                line.AddItems(new Item(via.Net));
                line.AddItems(new Item(via.LocationX.ToString(), new HyperlinkTag(HyperlinksHelper.ReportPart.JustLink, new HyperlinkTag.LinkPoint(via, x, y))));
                line.AddItems(new Item(via.LocationY.ToString()));
                line.AddItems(new Item(via.StartLayer));
                line.AddItems(new Item(via.EndLayer));
                line.AddItems(new Item(StringUtils.DoubleToEngineerString(via.StartLayerVoltage, 4)));
                line.AddItems(new Item(StringUtils.DoubleToEngineerString(via.EndLayerVoltage, 4)));
                line.AddItems(new Item(StringUtils.DoubleToEngineerString(via.Current, 4)));

                // A zero criterion means no limit and passes. Otherwise equality passes, for
                // example criterion 5 with peak 5. The comparison is made in system units, before
                // conversion to display units.
                bool pass = via.MaxCurrentDensityCriteria == 0 || via.MaxCurrentDensityCriteria >= via.MaxCurrentDensity;
                var value = simulator.Settings.Visualisation.ConvertCurrentDensityFromSystemToDisplay(via.MaxCurrentDensity);
                if (pass)
                {
                    line.AddItems(new Item(StringUtils.DoubleToEngineerString(value, 4)));
                }
                else
                {
                    // Failing densities get a blue colour tag; the number is formatted the same
                    // way as a passing one.
                    line.AddItems(new Item(StringUtils.DoubleToEngineerString(value, 4),
                        new ColorTag(ColorTag.ColorType.Blue)));
                }
            }

            // Sorting runs after all rows exist, first on Net and then on the density column, with
            // different direction flags.
            SortByColumn("Net", false);
            SortByColumn(currentDensityHeader, true);
        }
    }
}
