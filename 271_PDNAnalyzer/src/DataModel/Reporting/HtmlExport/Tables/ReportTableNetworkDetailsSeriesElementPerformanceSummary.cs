/*
 * Builds the series element performance table with nine columns. It adds one row per series
 * element entry of the report, as string lines in header order.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsSeriesElementPerformanceSummary : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsSeriesElementPerformanceSummary(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            Header = new ReportTable.Line(
                    "Ref Des",
                    "Pass / Fail",
                    "Voltage (V)",
                    "Resistance (Ohms)",
                    "Max Current (A)",
                    "Actual Current (A)",
                    "Margin (A)",
                    "Margin (%)",
                    "Actual Voltage Drop (V)");

            foreach (var info in report.SeriesElementPerformanceSummaryInfo)
            {
                // Margin (A) is filled from MarginAbsolute and Margin (%) from MarginPercent, so
                // the absolute margin appears first. The voltage drop is always the last column.
                AddStringsLine(
                info.RefDes,
                info.Passed,
                info.Voltage,
                info.Resistance,
                info.MaxCurrent,
                info.ActualCurrent,
                info.MarginAbsolute,
                info.MarginPercent,
                info.ActualVoltageDrop);
            }
        }

        #endregion Constructors
    }
}
