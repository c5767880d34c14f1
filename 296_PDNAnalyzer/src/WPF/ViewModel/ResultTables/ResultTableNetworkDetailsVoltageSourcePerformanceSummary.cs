/*
 * Builds one row per voltage source, taking the network's component-pin results and keeping only
 * SourceResult entries. Each row carries the output voltage setting and actual output voltage,
 * then three limit groups: total output current, highest pin current, and power dissipation. Each
 * group shows its limit and actual value, and margins are computed only when the limit is
 * non-zero. A zero limit shows the HTML infinity entity in both margin cells. The power group is
 * filled only for linear VRM sources and stays blank for any other source type.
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
    /// Class for Result Table - Voltage Source Performance Summary
    /// </summary>
    public class ResultTableNetworkDetailsVoltageSourcePerformanceSummary : ResultTable
    {
        public ResultTableNetworkDetailsVoltageSourcePerformanceSummary(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            // Eighteen columns. The values passed to AddObjectsLine follow this order exactly.
            Header = new Line("ID", "Source Type", "Ref Des", "Pass / Fail",
                "Vout setting (V)", "Actual Output Voltage (V)", "Max Output Current (A)", "Actual Output Current (A)", "Margin (A)", "Margin (%)",
                "Max Pin Current", "Highest Actual (A)", "Margin (A)", "Margin (%)", "Max Power Dissipation (W)", "Actual Power Dissipation (W)", "Margin (W)", "Margin (%)"
                );

            foreach (var result in simulator.SimulateResult.GetNetworkResult(network).CompPinModelResults.Where(x => x is SourceResult).Cast<SourceResult>())
            {
                string id = result.ID;
                string modelType = result.ModelType;
                string refDes = result.GetRefDes();
                bool
                    IsPassCondition1 = result.IsPassCritieria();
                string outputVoltageSettings = result.GetOutputVoltageSettings().DoubleToEngineerString(DefaultSignificantCount);
                string actualOutputVoltage = result.ActualOutputVoltage.DoubleToEngineerString(DefaultSignificantCount);
                string availOutCurrent = result.GetMaxCurrentCriteria().DoubleToEngineerString(DefaultSignificantCount);
                string actualOutputCurrent = result.ActualOutputCurrent.DoubleToEngineerString(DefaultSignificantCount);
                // The empty defaults matter only for the power group, which stays blank unless the
                // source is a linear VRM. The current margins are always overwritten below.
                string marginOutCurrent = "";
                string marginOutCurrentPerc = "";
                string marginPinCurrent = "";
                string marginPinCurrentPerc = "";
                string maxPowerDissipation = "";
                string actualPowerDissipation = "";
                string marginPowerDissipation = "";
                string marginPowerDissipationPerc = "";
                // This is an exact comparison with zero, so any non-zero criterion, even a tiny
                // one, gets numeric margins. For example, a 3 A limit yields CurrentMargin and its
                // percentage, while 0 shows infinity.
                if (result.GetMaxCurrentCriteria() != 0)
                {
                    marginOutCurrent = result.CurrentMargin.DoubleToEngineerString(DefaultSignificantCount);
                    marginOutCurrentPerc = PrepareMarginInPercent(result.CurrentMarginInPercent);
                }
                else
                {
                    marginOutCurrent = "&infin;";
                    marginOutCurrentPerc = "&infin;";
                }
                // Pin current follows the same rule as output current: limit and actual are always
                // shown, and margins only when the limit is non-zero.
                string availPinCurrent = result.GetMaxPinCurrentCriteria().DoubleToEngineerString(DefaultSignificantCount);
                string actualPinCurrent = result.ActualMaxPinCurrent.DoubleToEngineerString(DefaultSignificantCount);
                if (result.GetMaxPinCurrentCriteria() != 0)
                {
                    marginPinCurrent = result.PinCurrentMargin.DoubleToEngineerString(DefaultSignificantCount);
                    marginPinCurrentPerc = PrepareMarginInPercent(result.PinCurrentMarginInPercent);
                }
                else
                {
                    marginPinCurrent = "&infin;";
                    marginPinCurrentPerc = "&infin;";
                }
                // Only linear VRM sources carry power dissipation values.
                if(result is LinearVRMSourceResult)
                {
                    LinearVRMSourceResult tmpLinearVRMS = (LinearVRMSourceResult)result;
                    maxPowerDissipation = tmpLinearVRMS.MaxPowerDissipationCriteria.DoubleToEngineerString(DefaultSignificantCount);
                    actualPowerDissipation = tmpLinearVRMS.ActualPowerDissipation.DoubleToEngineerString(DefaultSignificantCount);
                    // A zero dissipation criterion is shown as an infinite margin, as in the
                    // current groups.
                    if (tmpLinearVRMS.MaxPowerDissipationCriteria != 0d)
                    {
                        marginPowerDissipation = tmpLinearVRMS.PowerMargin.DoubleToEngineerString(DefaultSignificantCount);
                        marginPowerDissipationPerc = PrepareMarginInPercent(tmpLinearVRMS.PowerMarginInPercent);
                    }
                    else
                    {
                        marginPowerDissipation = "&infin;";
                        marginPowerDissipationPerc = "&infin;";
                    }
                }

                AddObjectsLine(
                    id,
                    modelType,
                    refDes,
                    GetCommonPassFailItem(IsPassCondition1),
                    outputVoltageSettings,
                    actualOutputVoltage,
                    availOutCurrent,
                    actualOutputCurrent,
                    marginOutCurrent,
                    marginOutCurrentPerc,
                    availPinCurrent,
                    actualPinCurrent,
                    marginPinCurrent,
                    marginPinCurrentPerc,
                    maxPowerDissipation,
                    actualPowerDissipation,
                    marginPowerDissipation,
                    marginPowerDissipationPerc
                );
            }
        }
    }
}
