/*
 * Lists every pin of every voltage source in the network, one row per source pin detail. Each row
 * shows the owning ID and model type, terminal, and component and pin designators. These are
 * followed by the pin's max current criterion and actual current, a pass/fail cell from the pin's
 * own check, and the pin voltage.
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
    /// Result table of per-pin current and voltage for voltage sources.
    /// </summary>
    public class ResultTableNetworkDetailsVoltageSourcePinVoltageCurrentDetails : ResultTable
    {
        public ResultTableNetworkDetailsVoltageSourcePinVoltageCurrentDetails(SimulatorManager simulator, NetworkModel network, string tableId) 
            : base(simulator, tableId)
        {
            Header = new Line("ID", "SourceType", 
                "Terminal", "Ref Des", "Pin", "Max Pin Current (A)", "Actual Pin Current (A)", 
                "Pass / Fail", "Pin Voltage (V)");

            foreach (var result in simulator.SimulateResult.GetNetworkResult(network).CompPinModelResults.Where(x => x is SourceResult).Cast<SourceResult>())
            {
                // Pin details that are not SourcePinDetailResult are filtered out before the
                // explicitly typed loop variable casts them, so other detail types add no rows.
                foreach(SourcePinDetailResult pinresult in result.PinDetailResults.Where(x => x is SourcePinDetailResult))
                {
                    // Pass/fail here is judged per pin, unlike the per-source cell in the source
                    // performance summary.
                    AddObjectsLine(
                        pinresult.CompPinResult.ID,
                        pinresult.CompPinResult.ModelType,
                        pinresult.Terminal,
                        pinresult.PinResult.Pin.Component.Designator,
                        pinresult.PinResult.Pin.Designator,
                        pinresult.GetMaxPinCurrentCriteria().DoubleToEngineerString(DefaultSignificantCount),
                        pinresult.PinResult.Current.DoubleToEngineerString(DefaultSignificantCount),
                        GetCommonPassFailItem(pinresult.IsPassCritieria),
                        pinresult.PinResult.Voltage.DoubleToEngineerString(DefaultSignificantCount)
                    );
                }
            }
        }


    }
}
