/*
 * Builds the worst percent margins table with three columns: margin type, value and pass/fail. It
 * adds one row per entry of the report's percent worst margins, passing the fields as objects.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ResultTableNetworkDetailsWorstMarginsPercent : ReportTable.ResultTable
    {
        #region Constructors

        public ResultTableNetworkDetailsWorstMarginsPercent(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // Only these titles and the source list differ from the absolute table, which shares
            // the same three-column layout.
            Header = new ReportTable.Line(
                    "Margin Type (%)",
                    "Percent",
                    "Pass/Fail");

            foreach (var info in report.WorstMarginsInfoPercent)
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
