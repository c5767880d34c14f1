/*
 * Builds the voltage source performance table with seventeen columns and one row per voltage
 * source entry. Output current, pin current and power dissipation each form a group with their own
 * absolute and percent margins.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsVoltageSourcePerformanceSummary : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsVoltageSourcePerformanceSummary(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // Margin titles repeat for each group, so the numbered fields are what tell them
            // apart. MarginAbsolute1 and MarginPercent1 belong to output current, MarginAbsolute2
            // and MarginPercent2 to pin current, and MarginW and MarginPercent3 to power.
            Header = new ReportTable.Line(
                    "Source Type",
                    "Ref Des",
                    "Pass / Fail",
                    "Vout setting (V)",
                    "Actual Output Voltage (V)",
                    "Max Output Current (A)",
                    "Actual Output Current (A)",
                    "Margin (A)",
                    "Margin (%)",
                    "Max Pin Current",
                    "Highest Actual (A)",
                    "Margin (A)",
                    "Margin (%)",
                    "Max Power Dissipation (W)",
                    "Actual Power Dissipation (W)",
                    "Margin (W)",
                    "Margin (%)");

            foreach (var info in report.VoltageSourcePerformanceSummaryInfo)
            {
                // Values go in as objects rather than strings, so any conversion to text happens
                // in AddObjectsLine.
                AddObjectsLine(
                info.SourceType,
                info.RefDes,
                info.Passed,
                info.VoutSetting,
                info.ActualOutputVoltage,
                info.MaxOutputCurrent,
                info.ActualOutputCurrent,
                info.MarginAbsolute1,
                info.MarginPercent1,
                info.MaxPinCurrent,
                info.HighestActual,
                info.MarginAbsolute2,
                info.MarginPercent2,
                info.MaxPowerDissipation,
                info.ActualPowerDissipation,
                info.MarginW,
                info.MarginPercent3);
            }
        }

        #endregion Constructors
    }
}
