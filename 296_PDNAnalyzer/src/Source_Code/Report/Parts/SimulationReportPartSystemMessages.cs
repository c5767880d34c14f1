namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using System.Collections.Generic;
    using PDNAnalyzer.Source_Code.Report;
    using PDNAnalyzer.Source_Code.Report.Messages;

    /// <summary>
    /// A simulation controller (and model) data unit class for system messages.
    /// </summary>
    public class SimulationReportPartSystemMessages : SimulationReportPartBase
    {
        /// <summary>
        /// In-report signature of the whole part before replacing.
        /// </summary>
        public const string InReportSignatureBlockStart = "<!--Simulation Messages block start-->";

        /// <summary>
        /// End signature of the whole part before replacing.
        /// </summary>
        public const string InReportSignatureBlockEnd = "<!--Simulation Messages block end-->";

        /// <summary>
        /// In-report signature of a single message.
        /// </summary>
        public const string InReportSignatureTableLineStart = "<!--signature96t0879g09870gj0m_ReportSignature_SimulationMessages_TableLineStart-->";

        /// <summary>
        /// End signature of a single message.
        /// </summary>
        public const string InReportSignatureTableLineEnd = "<!--signature96t0879g09870gj0m_ReportSignature_SimulationMessages_TableLineEnd-->";

        //Template Replacement Signatures
        /// <summary>
        /// The signature of the message type.
        /// </summary>
        public const string InReportSignatureType = "signature96t0879g09870gj0m_ReportSignature_SimulationMessages_Type";

        /// <summary>
        /// The signature of message character.
        /// </summary>
        public const string InReportSignatureText = "signature96t0879g09870gj0m_ReportSignature_SimulationMessages_Text";

        /// <summary>
        /// Inserts into the template with value or with empty string of there is no data.
        /// </summary>
        /// <param name="simulator">The simulator controller.</param>
        /// <param name="htmlReport">The report.</param>
        /// <param name="systemMessages">The messages.</param>
        /// <returns>A boolean flag indicating success.</returns>
        public static bool Insert(
            SimulatorManager simulator,
            ref string htmlReport,
            List<SimulationReportMessageSystem> systemMessages)
        {
            // With no messages, or with messages switched off, the whole messages block is removed
            // rather than leaving an empty table.
            if (systemMessages == null || systemMessages.Count == 0 || !simulator.Report.ReportSettings.NeedSimulationMessages)
            {
                ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureBlockStart, InReportSignatureBlockEnd);
                return true;
            }

            int index;
            // Cuts the single-line template out and keeps its position, so one line per message is
            // inserted there in list order.
            string template = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureTableLineStart, InReportSignatureTableLineEnd, out index, false);
            string result = "";
            foreach (var msg in systemMessages)
            {
                result += CreateTemplateWithReplacments(template, msg.GetMsgCaption(), msg.GetMsgBody());
            }

            htmlReport = htmlReport.Insert(index, result);
            return true;
        }

        /// <summary>
        /// Fills one copy of the line template; the template passed in is left unchanged for the
        /// next message.
        /// </summary>
        private static string CreateTemplateWithReplacments(string originalTemplate, string type, string text)
        {
            string res = originalTemplate;
            ReportUtils.ReplaceSignature(ref res, InReportSignatureType, type);
            ReportUtils.ReplaceSignature(ref res, InReportSignatureText, text);
            return res;
        }
    }
}
