/*
 * Builds the per-pin voltage source table with eight columns and one row per entry of the report's
 * voltage source pin list. Each row sets a pin's maximum current against its actual current,
 * alongside a pass/fail value and the pin voltage.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsVoltageSourcePinVoltageCurrentDetails : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsVoltageSourcePinVoltageCurrentDetails(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // The first title is written SourceType without a space. It is shown exactly as
            // written.
            Header = new ReportTable.Line(
                    "SourceType",
                    "Terminal",
                    "Ref Des",
                    "Pin",
                    "Max Pin Current (A)",
                    "Actual Pin Current (A)",
                    "Pass / Fail",
                    "Pin Voltage (V)");

            foreach (var info in report.VoltageSourcePinVoltageCurrentDetailsInfo)
            {
                AddObjectsLine(
                info.SourceType,
                info.Terminal,
                info.RefDes,
                info.Pin,
                info.MaxPinCurrent,
                info.ActualPinCurrent,
                info.Passed,
                info.PinVoltage);
            }
        }

        #endregion Constructors
    }
}
