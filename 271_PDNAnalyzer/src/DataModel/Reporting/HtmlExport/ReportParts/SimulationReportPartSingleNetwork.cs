/*
 * Builds the full-report page. It fills or drops the full diagram, then takes the per-network
 * template block out of htmlReport once and makes one copy for every report in the full report.
 * Each copy gets the network name and goes through the artwork-by-layer, system-level and
 * network-details parts in turn. The finished copies are joined and written at the full-report
 * placeholder. Only an AnalyzeFullReport is handled; any other IAnalyzeFullReport leaves
 * htmlReport unchanged.
 */
using System.Collections.Generic;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Helpers;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    class SimulationReportPartSingleNetwork : SimulationReportPartBase
    {
        #region Signatures
        public const string InReportSignatureSingleReportStart = "<!--signature96t0879g09870gj0m_ReportSignature_SingleReport Start-->";
        public const string InReportSignatureSingleReportEnd = "<!--signature96t0879g09870gj0m_ReportSignature_SingleReport End-->";

        public const string InReportSignatureFullReportPlace = "<!--signature96t0879g09870gj0m_ReportSignature_FullReport_TablePlace:-->";

        public const string InReportSignatureFullReportDiagramStart = "<!--signature96t0879g09870gj0m_ReportSignature_FullReport_DiagramStart-->";
        public const string InReportSignatureFullReportDiagramEnd = "<!--signature96t0879g09870gj0m_ReportSignature_FullReport_DiagramEnd-->";
        public const string InReportSignatureFullReportTreeImage = "signature96t0879g09870gj0m_ReportSignature_FullReport_FullTreeViewFileName";
        public const string InReportSignatureFullReportTreeImageName = "signature96t0879g09870gj0m_ReportSignature_FullReport_FullTreeViewImageName";

        public const string InReportSignatureNetworkName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_NetworkName";
        #endregion


        public static void Insert(IAnalyzeFullReport fullReport, IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            AnalyzeFullReport fullReportModel = fullReport as AnalyzeFullReport;
            if (fullReportModel is null) return;

            // When the image helper returns no item, the whole full-diagram block is dropped
            // instead of filled.
            var newItem = fullReportModel.ReportImagesHelper.AddImage(fullReport.FullGraphBitmap, ReportImageClearType.DisposeNetwork);
            if (newItem == null)
            {
                ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureFullReportDiagramStart, InReportSignatureFullReportDiagramEnd, out _, false);
            }
            else
            {
                ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureFullReportTreeImage, newItem.ReportRelativeFilePath);
                ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureFullReportTreeImageName, "Diagram for full report");
            }

            // The template is taken out once and the returned index is ignored, because the joined
            // network blocks go to the FullReportPlace marker instead.
            var singleReportTemplate = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureSingleReportStart, InReportSignatureSingleReportEnd, out _, false);

            var singleReportResult = new List<string>();
            foreach (var report in fullReportModel.Reports)
            {
                // Each network starts from the unchanged template; strings are immutable, so
                // filling one copy never alters it.
                var networkReport = singleReportTemplate;
                ExportReportToHtmlHelper.ReplaceSignature(ref networkReport, InReportSignatureNetworkName, report.Network.Name);

                // Each part changes only this network's copy, so its markers, including the image
                // sections handled by the network-details part, are filled per network.
                SimulationReportPartArtworkByLayer.Insert(report, exportReportSettings, ref networkReport);
                SimulationReportPartSystemLevelPowerNetworkResults.Insert(report, exportReportSettings, ref networkReport);
                SimulationReportPartNetworkDetails.Insert(report, exportReportSettings, ref networkReport);

                singleReportResult.Add(networkReport);
            }

            // Blocks are joined with no separator, in the order of fullReportModel.Reports. With
            // no reports the placeholder is replaced by an empty string.
            var networkReportsHtml = string.Join("", singleReportResult);

            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureFullReportPlace, networkReportsHtml);
        }
    }
}
