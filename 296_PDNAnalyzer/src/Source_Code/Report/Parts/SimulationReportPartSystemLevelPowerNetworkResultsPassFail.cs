/*
 * Writes the pass/fail part of the system-level results: one overall verdict, then one table row
 * per network. The row template between the line markers is read from the report. It is copied for
 * each network, with the network's name and result filled in by CreateTemplateWithReplacments. All
 * rows are then inserted together where the template was.
 */
namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNA.DataModel;
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;
    using System.Collections.Generic;

    public class SimulationReportPartSystemLevelPowerNetworkResultsPassFail : SimulationReportPartBase
    {
        /// <summary>
        /// This marker is replaced in place by the overall verdict text.
        /// </summary>
        public const string InReportSignatureOverallResult = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_PassFails_Overall";
        public const string InReportSignatureLineStart = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_PassFails_LineStart-->";
        public const string InReportSignatureLineEnd = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_PassFails_LineEnd-->";
        /// <summary>
        /// Row placeholders for the network name and its pass/fail result.
        /// </summary>
        public const string InReportSignatureParam = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_PassFails_Param";
        public const string InReportSignatureValue = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_PassFails_Value";


        #region Insert
        //--------------------------------------------------------------------------------
        public static bool Insert(SimulatorManager simulator, List<NetworkModel> networksToInclude, ref string htmlReport) {
            // GetCommonPassFailText turns the overall result into the text written into the
            // report.
            string overallResultPassFailText = GetCommonPassFailText(DataUnitReportSystemLevelPowerNetworkResultsPassFails.GetOverallResult(simulator));
            ReportUtils.ReplaceSignature(ref htmlReport, InReportSignatureOverallResult, overallResultPassFailText);

            string templateTableLine = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureLineStart, InReportSignatureLineEnd, out int insertPoint, false);
            string accumulatedTableLines = "";

            // The callback runs once per network reported by the data unit for networksToInclude,
            // appending rows in that order.
            DataUnitReportSystemLevelPowerNetworkResultsPassFails.AddPassFailResultsForAllNetworks(simulator, networksToInclude, (string networkName, string passFailResult) => 
            {
                accumulatedTableLines += CreateTemplateWithReplacments(templateTableLine, networkName, passFailResult);
            });
            
            // Rows are inserted in one step at the template's position; with no networks, nothing
            // is added there.
            htmlReport = htmlReport.Insert(insertPoint, accumulatedTableLines);

            return true;
        }
        #endregion

        #region Help
        //----------------------------------------------------------------------------------------
        private static string CreateTemplateWithReplacments(string originalTemplate, string paramName, string value)
        {
            // Clone on a string returns the same instance; the template stays unchanged because
            // ReplaceSignature can only assign a new string to the local variable.
            string tableLineToInsert = originalTemplate.Clone() as string;

            ReportUtils.ReplaceSignature(ref tableLineToInsert, InReportSignatureParam, paramName);
            ReportUtils.ReplaceSignature(ref tableLineToInsert, InReportSignatureValue, value);

            return tableLineToInsert;
        }
        #endregion
    }
}
