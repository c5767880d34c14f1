/*
 * Builds the load performance summary table with fourteen columns. It adds one row per load entry
 * in the report, passing each field as an object to AddObjectsLine in header order.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsLoadPerformanceSummary : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsLoadPerformanceSummary(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // Two columns are titled Voltage (V). Each one follows the pin column written on the
            // same line: the first holds Voltage1 for the minimum power pin, the second holds
            // Voltage2 for the maximum ground pin.
            Header = new ReportTable.Line(
                    "Load Type",
                    "Ref Des",
                    "Pass / Fail",
                    "Load Value",
                    "Min Voltage (V)",
                    "Max Voltage (V)",
                    "Actual Voltage",
                    "Margin (V)",
                    "Margin (%)",
                    "Min Pwr Pin", "Voltage (V)",
                    "Max Gnd Pin", "Voltage (V)",
                    "Actual Current (A)");

            foreach (var info in report.LoadPerformanceSummaryInfo)
            {
                AddObjectsLine(
                info.LoadType,
                info.RefDes,
                info.Passed,
                info.LoadValue,
                info.MinVoltage,
                info.MaxVoltage,
                info.ActualVoltage,
                info.MarginActual,
                info.MarginPercent,
                info.MinPwrPin, info.Voltage1,
                info.MaxGndPin, info.Voltage2,
                info.ActualCurrent);
            }
        }

        #endregion Constructors
    }
}
