/*
 * Builds a two-column table of the full report's global settings under a Parameter/Value header,
 * one line per setting in the order given.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableGlobalSettings : ReportTable.ResultTable
    {
        public ReportTableGlobalSettings(IAnalyzeFullReport report, string tableId) : base(tableId)
        {
            Header = new Line(new string[] { "Parameter", "Value" });
            // AnalyzerSettings must be non-null here; an empty sequence gives a header-only table.
            foreach (var setting in report.AnalyzerSettings)
            {
                AddStringsLine(new string[]
                {
                    setting.Parameter,
                    setting.Value,
                });
            }
        }
    }
}
