/*
 * Lists every pin of every series element in the network, one row per pin detail result. Each row
 * holds the owning ID, terminal, component and pin designators, and the pin's voltage and current.
 * Unlike the load pin table, there is no model-type column.
 */
using PDNAnalyzer.Data;
using PDNAnalyzer.Resources.Localizations;
using PDNA.DataModel.ResultDataModel;
using PDNAnalyzer.Source_Code;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Line;
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable.Text;
using PDNA.Common;
using PDNA.DataModel;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    /// <summary>
    /// Class for Result Table - Series Element Pin Voltage and Current Details 
    /// </summary>
    public class ResultTableNetworkDetailsSeriesElementPinVoltageCurrentDetails : ResultTable
    {
        public ResultTableNetworkDetailsSeriesElementPinVoltageCurrentDetails(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            Header = new Line("ID", "Terminal", "Ref Des", "Pin", "Pin Voltage (V)", "Pin Current (A)");

            foreach (var result in simulator.SimulateResult.GetNetworkResult(network).GetAllResultsByTypes<SeriesElementResult>())
            {
                // The as-cast to CompPinResult exposes PinDetailResults. An element without pin
                // details adds no rows.
                foreach (var pinresult in (result as CompPinResult).PinDetailResults)
                {
                    AddObjectsLine(
                        pinresult.CompPinResult.ID,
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
