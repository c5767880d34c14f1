/*
 * Builds the worst absolute margins table with three columns: margin type, value and pass/fail. It
 * adds one row per entry of the report's absolute worst margins, passing the fields as objects.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ResultTableNetworkDetailsWorstMarginsAbsolute : ReportTable.ResultTable
    {
        #region Constructors

        public ResultTableNetworkDetailsWorstMarginsAbsolute(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // Only these titles and the source list differ from the percent table, which shares
            // the same three-column layout.
            Header = new ReportTable.Line(
                    "Margin Type",
                    "Absolute",
                    "Pass/Fail");

            foreach (var info in report.WorstMarginsInfoAbsolute)
            {
                AddObjectsLine(
                    info.MarginType,
                    info.Value,
                    info.Passed);
            }
        }

        #endregion Constructors
    }
}
