/*
 * Builds the per-pin load details table with six columns: load type, terminal, reference
 * designator, pin, pin voltage and pin current. It adds one row per entry of the report's load pin
 * list, in list order.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsLoadPinVoltageCurrentDetails : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsLoadPinVoltageCurrentDetails(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // Column order here must match the argument order passed to AddStringsLine below.
            Header = new ReportTable.Line(
                    "Load Type",
                    "Terminal",
                    "Ref Des",
                    "Pin",
                    "Pin Voltage (V)",
                    "Pin Current (A)");

            foreach (var info in report.LoadPinVoltageCurrentDetailsInfo)
            {
                AddStringsLine(
                info.LoadType,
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
