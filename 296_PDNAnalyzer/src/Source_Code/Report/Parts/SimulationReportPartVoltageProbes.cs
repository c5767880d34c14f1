/*
 * Handles the voltage/current probe block of the HTML report. Insert passes the block's start and
 * end comments to ExtractSignedPart and reports success; unlike the signed markers, these two are
 * plain HTML comments. The other constants name the row, separator, image and value placeholders
 * inside that block. CreateTemplateWithReplacments fills a row's point, value and difference
 * placeholders.
 */
namespace PDNAnalyzer.Source_Code.Report.Parts
{
    using PDNAnalyzer.Source_Code.Report.ReportDataUnits;
    using System.Collections.Generic;

    public class SimulationReportPartVoltageProbes : SimulationReportPartBase
    {
        /// <summary>
        /// These two markers bound the whole probe block.
        /// </summary>
        public const string InReportSignatureBlockStart = "<!--Voltage/Current probes block start-->";
        public const string InReportSignatureBlockEnd = "<!--Voltage/Current probes block end-->";
        /// <summary>
        /// Row templates for the first and second probe of a pair, each bounded by its own start
        /// and end markers.
        /// </summary>
        public const string InReportSignatureTableLine1Start = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbe1_TableLineStart-->";
        public const string InReportSignatureTableLine1End = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbe1_TableLineEnd-->";
        public const string InReportSignatureTableLine2Start = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbe2_TableLineStart-->";
        public const string InReportSignatureTableLine2End = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbe2_TableLineEnd-->";
        /// <summary>
        /// The image part of the block, with placeholders for its description, path and title.
        /// </summary>
        public const string InReportSignatureImageLineStart = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbeImage_Start-->";
        public const string InReportSignatureImageLineEnd = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbeImage_End-->";
        public const string InReportSignatureImageDescription = "signature96t0879g09870gj0m_ReportSignature_VoltageProbeImage_ScreenshotDescription";
        public const string InReportSignatureImageUrl = "signature96t0879g09870gj0m_ReportSignature_VoltageProbeImage_ScreenshotSelf";
        public const string InReportSignatureImageTitle = "signature96t0879g09870gj0m_ReportSignature_VoltageProbeImage_ScreenshotName";

        /// <summary>
        /// Bounds the separator row template inside the block.
        /// </summary>
        public const string InReportSignatureTableLineSeparatorStart = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbeSeparator_TableLineStart-->";
        public const string InReportSignatureTableLineSeparatorEnd = "<!--signature96t0879g09870gj0m_ReportSignature_VoltageProbeSeparator_TableLineEnd-->";

        /// <summary>
        /// Placeholders inside a row for the probe point, its value and the difference.
        /// </summary>
        public const string InReportSignatureVoltageProbePoint = "signature96t0879g09870gj0m_ReportSignature_VoltageProbe_Point";
        public const string InReportSignatureVoltageProbeValue = "signature96t0879g09870gj0m_ReportSignature_VoltageProbe_Value";
        public const string InReportSignatureVoltageProbeDiff = "signature96t0879g09870gj0m_ReportSignature_VoltageProbe_Diff";


        #region Insert
        //--------------------------------------------------------------------------------
        public static bool Insert(SimulatorManager simulator, ref string htmlReport, List<Messages.SimulationReportMessageVoltageProbe> probeMessages)
        {
            if (probeMessages != null) {
                int count = probeMessages.Count;
            }

            // The three-argument overload is used, so no insert position is requested.
            string templatePart = ReportUtils.ExtractSignedPart(ref htmlReport, InReportSignatureBlockStart, InReportSignatureBlockEnd);

            return true;
        }
        #endregion

        #region Help
        //----------------------------------------------------------------------------------------
        private static string CreateTemplateWithReplacments(
            string originalTemplate, 
            string paramName,
            string value,
            string diff)
        {
            // Each null argument leaves its placeholder unchanged in the returned row, so that
            // marker stays available for a later replacement.
            string tableLineToInsert = originalTemplate;

            if(paramName != null) {
                ReportUtils.ReplaceSignature(ref tableLineToInsert, InReportSignatureVoltageProbePoint, paramName);
            }

            if (value != null) {
                ReportUtils.ReplaceSignature(ref tableLineToInsert, InReportSignatureVoltageProbeValue, value);
            }

            if (diff != null) {
                ReportUtils.ReplaceSignature(ref tableLineToInsert, InReportSignatureVoltageProbeDiff, diff);
            }

            
            return tableLineToInsert;
        }
        #endregion
    }
}
