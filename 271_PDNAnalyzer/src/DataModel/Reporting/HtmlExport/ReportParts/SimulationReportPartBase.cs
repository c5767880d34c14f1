using Melnotro.sdkReplacement;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    /// <summary>
    ///     Part of simulation report to export it into html. Concatinates report parts.
    /// </summary>
    public abstract class SimulationReportPartBase
    {
        /// <summary>
        /// Get html formatted pass/fail text.
        /// </summary>
        /// <param name="isPassed">Check value.</param>
        /// <returns>Html formatted pass/fail text.</returns>
        public static string GetCommonPassFailText(bool isPassed)
        {
            // PASS is wrapped in an explicit black font and FAIL in bold red, so a failing check
            // stands out in the exported HTML.
            string retVal;
            if (isPassed)
            {
                retVal = "PASS";
                retVal = "<font color=#000000>" + retVal + "</font>";
            }
            else
            {
                retVal = "FAIL";
                // Bold goes inside the font tag, which gives <font
                // color=#ff0000><b>FAIL</b></font>.
                retVal = "<b>" + retVal + "</b>";
                retVal = "<font color=#ff0000>" + retVal + "</font>";
            }
            return retVal;
        }

        /// <summary>
        /// Report signature part prefix.
        /// </summary>
        public const string SignaturePrefix = "signature96t0879g09870gj0m_ReportSignature_";
    }
}
