/*
 * Builds one row per load, taking the network's component-pin results and keeping only LoadResult
 * entries. Resistor and current loads get a pass/fail cell, their load value with a unit suffix,
 * the min and max voltage criteria, and the voltage margins. Any other load type leaves those
 * cells empty. Actual voltage, the min power pin and max ground pin with their voltages, and
 * actual current are filled for every load.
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
    /// Class for Result Table - Load Performance Summary
    /// </summary>
    public class ResultTableNetworkDetailsLoadPerformanceSummary : ResultTable
    {
        public ResultTableNetworkDetailsLoadPerformanceSummary(SimulatorManager simulator, NetworkModel network, string tableId)
            : base(simulator, tableId)
        {
            // Fifteen columns. AddObjectsLine at the end of the loop passes its values in this
            // same order.
            Header = new Line("ID", "Load Type", "Ref Des", "Pass / Fail", "Load Value", "Min Voltage (V)", "Max Voltage (V)", 
                "Actual Voltage", "Margin (V)", "Margin (%)", "Min Pwr Pin", "Voltage (V)", "Max Gnd Pin", "Voltage (V)", "Actual Current (A)");

            foreach (var result in simulator.SimulateResult.GetNetworkResult(network).CompPinModelResults.Where(x => x is LoadResult).Cast<LoadResult>())
            {
                // These empty defaults leave the criteria and margin columns blank for loads that
                // are neither resistor loads nor current loads.
                string loadValue = "";
                string minLineGroundVoltage = "";
                string maxLineGroundVoltage = "";
                string marginVoltage = "";
                string marginVoltageInPercent = "";
                string id = result.ID;
                string modelType = result.ModelType;
                string refDes = result.GetRefDes();
                // An Item with empty text and no tags produces an untagged blank pass/fail cell.
                Item passFailItem = new Item("", new ReportTag[]{ });
                if(result is ResistorLoadResult || result is CurrentLoadResult)
                {
                    // Pass/fail comes from the result's own criteria check, and
                    // GetCommonPassFailItem turns it into a tagged cell.
                    bool IsPassCondition = (result as CompPinResult).IsPassCritieria();
                    passFailItem = GetCommonPassFailItem(IsPassCondition);
                    if (result is ResistorLoadResult)
                    {
                        // The value is written in engineering notation, followed by "Ohm" for
                        // resistor loads or "A" for current loads.
                        loadValue = result.GetValue().DoubleToEngineerString(DefaultSignificantCount) + "Ohm";
                    }
                    if (result is CurrentLoadResult)
                    {
                        loadValue = result.GetValue().DoubleToEngineerString(DefaultSignificantCount) + "A";
                    }
                    minLineGroundVoltage = result.GetMinVoltage().DoubleToEngineerString(DefaultSignificantCount);
                    maxLineGroundVoltage = result.GetMaxVoltage().DoubleToEngineerString(DefaultSignificantCount);
                    marginVoltage = result.MarginVoltage.DoubleToEngineerString(DefaultSignificantCount);
                    // The one-argument overload formats a percentage the result has already
                    // computed.
                    marginVoltageInPercent = PrepareMarginInPercent(result.MarginVolatageInPercent);
                }
                // These values are set for every load type.
                string actualVoltage = result.ActualVoltage.DoubleToEngineerString(DefaultSignificantCount);
                string minPwrPin = result.MinPwrPin;
                string actualMinPowerPinVoltage = result.ActualMinPowerPinVoltage.DoubleToEngineerString(DefaultSignificantCount);
                string maxGndPin = result.MaxGndPin;
                string actualMaxGroundPinVoltage = result.ActualMaxGroundPinVoltage.DoubleToEngineerString(DefaultSignificantCount);
                string actualCurrent = result.ActualCurrent.DoubleToEngineerString(DefaultSignificantCount);

                AddObjectsLine(
                    id,
                    modelType,
                    refDes,
                    passFailItem,
                    loadValue,
                    minLineGroundVoltage,
                    maxLineGroundVoltage,
                    actualVoltage,
                    marginVoltage,
                    marginVoltageInPercent,
                    minPwrPin,
                    actualMinPowerPinVoltage,
                    maxGndPin,
                    actualMaxGroundPinVoltage,
                    actualCurrent
                );
            }
        }
    }
}
