/*
 * Builds one row per series element result in the network, fetched with GetAllResultsByTypes. Each
 * row shows the element's ID, reference designator and pass/fail cell, then its voltage and
 * resistance parameters. These are followed by the max current criterion, actual current, current
 * margin in amps and percent, and the actual voltage drop.
 */
using static PDNAnalyzer.WPF.ViewModel.ResultTables.ResultTable;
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
    /// Class for Result Table - Series Element Performance Summary
    /// </summary>
    public class ResultTableNetworkDetailsSeriesElementPerformanceSummary : ResultTable
    {
        public ResultTableNetworkDetailsSeriesElementPerformanceSummary(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            Header = new Line("ID", "Ref Des", "Pass / Fail", "Voltage (V)", 
                "Resistance (Ohms)", "Max Current (A)", "Actual Current (A)", 
                "Margin (A)", "Margin (%)", "Actual Voltage Drop (V)");

            foreach (var result in simulator.SimulateResult.GetNetworkResult(network).GetAllResultsByTypes<SeriesElementResult>())
            {
                // Pass/fail comes from the result's own criteria check.
                bool
                    IsPassCondition1 = result.IsPassCritieria();

                AddObjectsLine(
                    result.ID,
                    result.GetRefDes(),
                    GetCommonPassFailItem(IsPassCondition1),
                    result.GetVoltageParameter().DoubleToEngineerString(DefaultSignificantCount),
                    result.GetResistorParameter().DoubleToEngineerString(DefaultSignificantCount),
                    result.GetMaxCurrentCriteria().DoubleToEngineerString(DefaultSignificantCount),
                    result.ActualCurrent.DoubleToEngineerString(DefaultSignificantCount),
                    result.GetMaxCurrentCriteria() < 1e-12 ? "&infin;" : result.CurrentMargin.DoubleToEngineerString(DefaultSignificantCount),
                    PrepareMarginInPercent(result.CurrentMarginInPercent),
                    result.ActualVoltage.DoubleToEngineerString(DefaultSignificantCount)
                );
            }
        }
    }
}
