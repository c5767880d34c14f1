/*
 * Builds the component definition summary table with a fixed header of eighteen columns. It adds
 * one row per entry of the report's component definition summaries, passing each field to
 * AddStringsLine in header order. An empty summary list leaves a table with only the header.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableNetworkDetailsComponentDefinitionSummary : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableNetworkDetailsComponentDefinitionSummary(IAnalyzeReport report, string tableId)
            : base(tableId)
        {
            // Header order must match the argument order in the loop below. Adding, removing or
            // moving a column means changing both lists at the same position, or values land under
            // the wrong titles.
            Header = new ReportTable.Line(
                "Ref Des",
                "Type",
                "In+ Pins",
                "In- Pins",
                "Out+ Pins",
                "Out- Pins",
                "S+",
                "S-",
                "Vout (V)",
                "Efficiency (%)",
                "Ibias (A)",
                "Resistance",
                "Load Current (A)",
                "Vmin",
                "Vmax",
                "Iout max (A)",
                "PD max (W)",
                "Pin Current max (A)");

            foreach (var info in report.ComponentDefinitionSummariesInfo)
            {
                // Values go to AddStringsLine as they are. This class applies no unit formatting
                // to them.
                AddStringsLine(
                    info.RefDes,
                    info.Type,
                    info.InPlusPins,
                    info.InMinusPins,
                    info.OutPlusPins,
                    info.OutMinusPins,
                    info.SPlus,
                    info.SMinus,
                    info.Vout,
                    info.Efficiency,
                    info.Ibias,
                    info.Resistance,
                    info.LoadCurrent,
                    info.VMin,
                    info.VMax,
                    info.IOutMax,
                    info.PDMax,
                    info.PinCurrentMax);
            }
        }

        #endregion Constructors
    }
}
