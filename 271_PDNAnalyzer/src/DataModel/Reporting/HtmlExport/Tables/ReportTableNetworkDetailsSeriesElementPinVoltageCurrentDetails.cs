/*
 * Builds the per-pin series element table with five columns: terminal, reference designator, pin,
 * pin voltage and pin current. It adds one row per entry of the report's series element pin
 * details.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsSeriesElementPinVoltageCurrentDetails : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsSeriesElementPinVoltageCurrentDetails(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            Header = new ReportTable.Line(
                    "Terminal",
                    "Ref Des",
                    "Pin",
                    "Pin Voltage (V)",
                    "Pin Current (A)");

            // Rows keep the order of the report's collection. An empty collection leaves a table
            // with only the header.
            foreach (var info in report.SeriesElementPinVoltageCurrentDetails)
            {
                AddStringsLine(
                info.Terminal,
                info.RefDes,
                info.Pin,
                info.PinVoltage,
                info.PinCurrent);
            }
        }

        #endregion Constructors
    }
}
