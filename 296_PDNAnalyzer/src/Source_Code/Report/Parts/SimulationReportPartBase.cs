namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNAnalyzer.Source_Code.Report;

    using PDNA.DataModel;

    /// <summary>
    /// A base-class for other report parts which provides an easier implementations of insertion into HTML template.
    /// </summary>
    public abstract class SimulationReportPartBase
    {
        /// <summary>
        /// A signature appearing in all parts' signatures.
        /// </summary>
        public const string SignaturePrefix = "signature96t0879g09870gj0m_ReportSignature_";

        /// <summary>
        /// Gets a string for a result.
        /// </summary>
        /// <param name="isPassed">If it is flagged as passed.</param>
        /// <returns>A string representing the result.</returns>
        public static string GetCommonPassFailText(bool isPassed)
        {
            // Pass is plain black text; fail is bold red, so failures stand out in the report.
            string strPassFail = "";
            if (isPassed)
            {
                strPassFail = "PASS";
                strPassFail = "<font color=#000000>" + strPassFail + "</font>";
            }
            else
            {
                strPassFail = "FAIL";
                strPassFail = "<b>" + strPassFail + "</b>";
                strPassFail = "<font color=#ff0000>" + strPassFail + "</font>";
            }
            return strPassFail;
        }
    }
}
