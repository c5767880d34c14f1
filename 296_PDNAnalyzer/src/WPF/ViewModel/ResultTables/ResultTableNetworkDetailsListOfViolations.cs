/*
 * Helpers that each append one four-cell row to the violations list: a running number, a
 * description, and two identifying cells. Component-pin results fill the identifying cells with
 * their ID and reference designator. JSON result children and via results fill them with their net
 * and an empty string. CoordsStr formats a position for display.
 */
using PDNAnalyzer.Data;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Line;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Text;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    /// <summary>
    /// Class for Result Table - List of Net Violations
    /// </summary>
    public partial class ResultTableNetworkDetailsListOfViolations : ResultTable
    {
        /// <summary>
        /// counter is written exactly as given, so the caller controls the numbering.
        /// </summary>
        private void AddViolationLineForCompPinResult(SimulatorManager simulator, int counter, CompPinResult cpresult, string description)
        {
            AddObjectsLine(
                    new Item(counter.ToString()),
                    new Item(description),
                    new Item(cpresult.ID),
                    new Item(cpresult.GetRefDes())
                );
        }

        /// <summary>
        /// Only the net of jrchild is written, and the fourth cell is left empty.
        /// </summary>
        private void AddViolationLineForJsonResultChild(SimulatorManager simulator, int counter, JsonResultChild jrchild, double x, double y, string description)
        {
            AddObjectsLine(
                    new Item(counter.ToString()),
                    new Item(description),
                    new Item(jrchild.Net),
                    new Item("")
                );
        }

        private void AddViolationLineForCsvViaResultItem(SimulatorManager simulator, int counter, ViaResult viaResult, string description)
        {
            AddObjectsLine(
                    new Item(counter.ToString()),
                    new Item(description),
                    new Item(viaResult.Net),
                    new Item("")
                );
        }

        /// <summary>
        /// Converts mil coordinates to display units, truncates each with an int cast and joins
        /// them as "x : y".
        /// </summary>
        private string CoordsStr(SimulatorManager simulator, double x, double y)
        {
            return $"{(int)simulator.Settings.Visualisation.ConvertSizeFromMilsToDisplay(x)} : {(int)simulator.Settings.Visualisation.ConvertSizeFromMilsToDisplay(y)}";
        }
    }
}
