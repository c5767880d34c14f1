/*
 * Lists every pin of every load in the network, one row per pin detail result. Each row takes the
 * owning ID and model type from the pin detail. These are followed by the terminal, component and
 * pin designators, then the pin's voltage and current in engineering notation.
 */
using PDNAnalyzer.Data;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Line;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Text;
using PDNA.Common;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    /// <summary>
    /// Class for Result Table - Load Pin Voltage and Current Details
    /// </summary>
    public class ResultTableNetworkDetailsLoadPinVoltageCurrentDetails : ResultTable
    {
        public ResultTableNetworkDetailsLoadPinVoltageCurrentDetails(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            Header = new Line("ID", "Load Type", "Terminal", "Ref Des", "Pin", "Pin Voltage (V)", "Pin Current (A)");

            foreach (var result in simulator.SimulateResult.GetNetworkResult(network).CompPinModelResults.Where(x => x is LoadResult).Cast<LoadResult>())
            {
                // A load with no pin details adds no rows.
                foreach(var pinresult in (result as CompPinResult).PinDetailResults)
                {
                    // Values come from pinresult.CompPinResult rather than the outer result, in
                    // the seven-column header order.
                    AddStringsLine(
                        pinresult.CompPinResult.ID,
                        pinresult.CompPinResult.ModelType,
                        pinresult.Terminal,
                        pinresult.PinResult.Pin.Component.Designator,
                        pinresult.PinResult.Pin.Designator,
                        pinresult.PinResult.Voltage.DoubleToEngineerString(DefaultSignificantCount),
                        pinresult.PinResult.Current.DoubleToEngineerString(DefaultSignificantCount)
                    );
                }
            }
        }
    }
}
