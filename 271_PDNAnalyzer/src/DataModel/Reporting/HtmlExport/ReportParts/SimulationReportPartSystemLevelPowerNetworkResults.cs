/*
 * Fills or removes the system-level power network results section of an HTML report. When the
 * settings turn the section off, its whole marked block is dropped. Otherwise the diagram block is
 * taken out, its image URL and title placeholders are filled from the cached graph bitmap, and the
 * block is put back at the index where it was found.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Helpers;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    public class SimulationReportPartSystemLevelPowerNetworkResults : SimulationReportPartBase
    {
        #region Signatures
        public const string InReportSignatureWholePartStart = "<!--signature96t0879g09870gj0m_ReportSignature_System-Level Power Network Results Start-->";
        public const string InReportSignatureWholePartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_System-Level Power Network Results End-->";

        public const string InReportSignatureDiagramStart = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramStart-->";
        public const string InReportSignatureDiagramEnd = "<!--signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramEnd-->";
        public const string InReportSignatureImageUrl = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramSelf";
        public const string InReportSignatureImageTitle = "signature96t0879g09870gj0m_ReportSignature_SystemLevelPowerNetworkResults_DiagramImageName";
        #endregion


        public static void Insert(IAnalyzeReport analyzeReport, IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            if (exportReportSettings.IncludeSystemLevelResults == false)
            {
                ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureWholePartStart, InReportSignatureWholePartEnd, out _, false);
                return;
            }

            // Placeholders are filled in the extracted diagram block rather than in the whole
            // page, so only this block's markers are replaced, and indexOut marks where it goes
            // back.
            var partStart = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureDiagramStart, InReportSignatureDiagramEnd, out var indexOut, false);
            // The cast requires analyzeReport to be an AnalyzeReport; any other IAnalyzeReport
            // throws InvalidCastException here.
            var newItem = ((AnalyzeReport)analyzeReport).ReportImageCacheService.AddImage(analyzeReport.GraphBitmap, ReportImageClearType.DisposeNetwork);
            ExportReportToHtmlHelper.ReplaceSignature(ref partStart, InReportSignatureImageUrl, newItem.ReportRelativeFilePath);
            ExportReportToHtmlHelper.ReplaceSignature(ref partStart, InReportSignatureImageTitle, "System-Level Diagram");
            htmlReport = htmlReport.Insert(indexOut, partStart);
        }
    }
}
