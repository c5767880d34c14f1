/*
 * Builds the failed via summary table with nine columns and one row per entry of the report's
 * failed via list. Current values pass through the current formatter. Current densities pass
 * through the density formatter together with the row's unit.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsFailedViaSummary : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsFailedViaSummary(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // Two columns are titled Margin (%). The first is filled from MarginPercent1 and sits
            // after the current columns. The second is filled from MarginPercent2 and sits after
            // the density columns.
            Header = new ReportTable.Line(
                "Net",
                "Location",
                "Drill Diameter",
                "Max Current (A)",
                "Actual Current (A)",
                "Margin (%)",
                "Max Current Density",
                "Actual Current Density",
                "Margin (%)");

            foreach (var info in report.FailedViaSummaryInfo)
            {
                AddStringsLine(
                    info.Net,
                    info.Location,
                    info.DrillDiameter,
                    ReportingHelper.CurrentToString(info.MaxCurrent),
                    ReportingHelper.CurrentToString(info.ActualCurrent),
                    info.MarginPercent1,
                    ReportingHelper.CurrentDensityToString(info.MaxCurrentDensity, info.CurrentDensityUnit),
                    ReportingHelper.CurrentDensityToString(info.ActualCurrentDensity, info.CurrentDensityUnit),
                    info.MarginPercent2);
            }
        }

        #endregion Constructors
    }
}
