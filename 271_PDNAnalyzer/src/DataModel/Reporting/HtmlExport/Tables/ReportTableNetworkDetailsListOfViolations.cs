/*
 * Builds the violations table with three columns, adding one row per entry of the report's
 * violation list in list order.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsListOfViolations : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsListOfViolations(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            Header = new ReportTable.Line(
                    "Violation",
                    "Violation Type",
                    "Ref Des");

            foreach (var info in report.ListOfViolationsInfo)
            {
                // Each field is wrapped in its own Item, so each of the three cells holds exactly
                // one item.
                AddObjectsLine(
                    new ReportTable.Item(info.Violation),
                    new ReportTable.Item(info.ViolationType),
                    new ReportTable.Item(info.RefDes));
            }
        }

        #endregion Constructors
    }
}
