/*
 * Builds the table of non-via locations whose actual current density exceeds the limit. It adds
 * one row per entry of the report's excessive current density list, in six columns matching the
 * header.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsExcessiveNonViaCurrentDensity : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsExcessiveNonViaCurrentDensity(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            Header = new ReportTable.Line(
                    "Net",
                    "Layer",
                    "Location",
                    "Max Current Density",
                    "Actual Current Density",
                    "Margin (%)");

            foreach (var info in report.ExcessiveNonViaCurrentDensityInfo)
            {
                // Both density columns are formatted with the entry's own unit. Maximum and actual
                // values in one row therefore share a unit, while different rows may use different
                // units.
                AddStringsLine(
                    info.Net,
                    info.Layer,
                    info.Location,
                    ReportingHelper.CurrentDensityToString(info.MaxCurrentDensity, info.CurrentDensityUnit),
                    ReportingHelper.CurrentDensityToString(info.ActualCurrentDensity, info.CurrentDensityUnit),
                    info.MarginPercent);
            }
        }

        #endregion Constructors
    }
}
