/*
 * Fills the network-details block of an HTML report template for one analysis report, along with
 * its image sections. Insert takes the block out of htmlReport by its start and end marker
 * comments, fills that text with the network name, diagram image, pass/fail, power and result
 * tables, and puts it back at the index ExtractSignedPart reported. Sections turned off in the
 * export settings, and the diagram when the image cache returns no item, are dropped by extracting
 * them and ignoring the returned text. InsertImages then works on the whole htmlReport, either
 * dropping the additional-images block or repeating the custom and probe image templates once per
 * image.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables;
using PDNAnalyzer.Extensions;
using PDNAnalyzer.Helpers;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    public class SimulationReportPartNetworkDetails : SimulationReportPartBase
    {
        #region Signatures
        /// <summary>
        /// Constants ending in Start or End are HTML comments that bracket a block of the template;
        /// the others are placeholder tokens that ReplaceSignature swaps for values.
        /// </summary>
        public const string InReportSignatureTableStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Start-->";
        public const string InReportSignatureTableEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details End-->";

        public const string InReportSignatureNetworkResultsPartStart = "<!--signature96t0879g09870gj0m_ReportSignature_NetworkResultsPart Start-->";
        public const string InReportSignatureNetworkResultsPartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_NetworkResultsPart End-->";

        public const string InReportSignatureDetailedAnalysisResultsPartStart = "<!--signature96t0879g09870gj0m_ReportSignature_DetailedAnalysisResultsPart Start-->";
        public const string InReportSignatureDetailedAnalysisResultsPartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_DetailedAnalysisResultsPart End-->";

        public const string InReportSignatureAdditionalImagesPartStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Additional Images Start-->";
        public const string InReportSignatureAdditionalImagesPartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Additional Images End-->";

        public const string InReportSignatureCustomImagesSection = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_CustomImagesSection";
        /// <summary>
        /// Need an image custom name
        /// </summary>
        public const string InReportSignatureImageCustomName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_CustomName_Image";
        /// <summary>
        /// Need an image file name
        /// </summary>
        public const string InReportSignatureCustomImageFileName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_CustomFileName";

        public const string InReportSignatureCustomImagesResultsPartStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Custom Images Start-->";
        public const string InReportSignatureCustomImagesResultsPartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Custom Images End-->";

        /// <summary>
        /// Need an image custom name
        /// </summary>
        public const string InReportSignatureImageProbeName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_ProbeName_Image";
        /// <summary>
        /// Need an image description
        /// </summary>
        public const string InReportSignatureImageProbeDescription = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_ProbeDescription_Image";
        /// <summary>
        /// Need an image file name
        /// </summary>
        public const string InReportSignatureProbeImageFileName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_ProbeFileName";

        public const string InReportSignatureProbeImagesResultsPartStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Probes Images Start-->";
        public const string InReportSignatureProbeImagesResultsPartEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Probes Images End-->";

        public const string InReportSignatureNetworkName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_NetworkName";


        /// <summary>
        /// Bracket the network diagram, which is removed as a whole when no diagram image could be
        /// cached.
        /// </summary>
        public const string InReportSignatureTableDiagrammStart = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Diagramm Start-->";
        public const string InReportSignatureTableDiagrammEnd = "<!--signature96t0879g09870gj0m_ReportSignature_Network Details Diagramm End-->";
        public const string InReportSignatureDiagrammFileName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_DiagrammFileName";
        public const string InReportSignatureDiagrammName = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_DiagrammName";

        /// <summary>
        /// Placeholders filled in every network block, whatever the export settings.
        /// </summary>
        public const string InReportSignaturePassFail = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_PassFail";
        public const string InReportSignaturePowerConsumption = "signature96t0879g09870gj0m_ReportSignature_NetworkDetails_PowerConsumption";
        #endregion


        /// <summary>
        /// Changes htmlReport in place. All filling happens on the extracted block text, so
        /// placeholders of the same name elsewhere in the page are not touched until the block is
        /// put back.
        /// </summary>
        public static void Insert(IAnalyzeReport report, IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            int ind;
            // ind records where the block sat, so the filled text can be inserted at that same
            // spot at the end.
            var strTable = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureTableStart, InReportSignatureTableEnd, out ind, false);

            var result = string.Empty;

            INetworkDataModel network = report.Network;

            // Strings are immutable, so the ref calls below rebind singleReport and leave strTable
            // as an untouched template.
            var singleReport = strTable;

            ExportReportToHtmlHelper.SignNetworkInNetworkDetails(ref singleReport, network);

            // The suffix from GetNetworkStringId is appended to every table ID below, which keeps
            // IDs apart when SimulationReportPartSingleNetwork places several network blocks in
            // one page and the suffixes differ.
            var suffix = ExportReportToHtmlHelper.GetNetworkStringId(network);
            ExportReportToHtmlHelper.ReplaceSignature(ref singleReport, InReportSignatureNetworkName, network.Name);

            // The cast requires report to be an AnalyzeReport; any other IAnalyzeReport throws
            // InvalidCastException here.
            var newItem = ((AnalyzeReport)report).ReportImageCacheService.AddImage(report.NetworkDetailsBitmap, ReportImageClearType.DisposeNetwork);
            int indexOut;
            if (newItem == null)
            {
                // With no cached item, the whole diagram block is dropped, so the page has no
                // image pointing to a missing file.
                ExportReportToHtmlHelper.ExtractSignedPart(ref singleReport, InReportSignatureTableDiagrammStart, InReportSignatureTableDiagrammEnd, out indexOut, false);
            }
            else
            {
                ExportReportToHtmlHelper.ReplaceSignature(ref singleReport, InReportSignatureDiagrammFileName, newItem.ReportRelativeFilePath);
                ExportReportToHtmlHelper.ReplaceSignature(ref singleReport, InReportSignatureDiagrammName, "Diagramm for " + network.Name + " network");
            }
            ExportReportToHtmlHelper.ReplaceSignature(ref singleReport, InReportSignaturePassFail, report.Passed);
            // The invariant culture writes the power with a '.' decimal separator whatever the
            // machine's locale is.
            ExportReportToHtmlHelper.ReplaceSignature(ref singleReport, InReportSignaturePowerConsumption, report.NetworkPower.ToString(CultureInfo.InvariantCulture));

            //NetworkResultsPart
            if (exportReportSettings.IncludeNetworkResults == false)
                ExportReportToHtmlHelper.ExtractSignedPart(ref singleReport, InReportSignatureNetworkResultsPartStart, InReportSignatureNetworkResultsPartEnd, out indexOut, false);
            else
            {
                // Each call builds a table with an ID that carries the network suffix and places
                // it at its own TablePlace marker. The percent table passes null where the others
                // pass a title.
                ResultTableToHtmlHelper.InsertIntoReport(new ResultTableNetworkDetailsWorstMarginsAbsolute(report, "NetworkDetailsWorstMarginsTableID_" + suffix), ref singleReport, "Least Margins", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMargins_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMargins_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ResultTableNetworkDetailsWorstMarginsPercent(report, "NetworkDetailsWorstMarginsInPercents_TableID_" + suffix), ref singleReport, null, "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMarginsInPercents_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsWorstMarginsInPercents_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsListOfViolations(report, "NetworkDetailsListOfViolationsTableID_" + suffix), ref singleReport, "List of Violations", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsListOfViolations_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsListOfViolations_TablePlace:-->", TableTemplateType.Sortered);
            }
            //DetailedAnalysisResultsPart
            if (exportReportSettings.IncludeDetailedAnalysisResults == false)
                ExportReportToHtmlHelper.ExtractSignedPart(ref singleReport, InReportSignatureDetailedAnalysisResultsPartStart, InReportSignatureDetailedAnalysisResultsPartEnd, out indexOut, false);
            else
            {
                // These tables exist only when the detailed-results setting is on; otherwise their
                // whole part was dropped above.
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsVoltageSourcePerformanceSummary(report, "NetworkDetailsVoltageSourcePerformanceSummaryTableID_" + suffix), ref singleReport, "Voltage Source Performance Summary", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePerformanceSummary_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePerformanceSummary_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsVoltageSourcePinVoltageCurrentDetails(report, "NetworkDetailsVoltageSourcePinVoltageCurrentDetailsTableID_" + suffix), ref singleReport, "Voltage Source Pin Voltage/Current Details", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePinVoltageCurrentDetails_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsVoltageSourcePinVoltageCurrentDetails_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsLoadPerformanceSummary(report, "NetworkDetailsLoadPerformanceSummaryTableID_" + suffix), ref singleReport, "Load Performance Summary", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPerformanceSummary_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPerformanceSummary_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsLoadPinVoltageCurrentDetails(report, "NetworkDetailsLoadPinVoltageCurrentDetailsTableID_" + suffix), ref singleReport, "Load Pin Voltage/Current Details", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPinVoltageCurrentDetails_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsLoadPinVoltageCurrentDetails_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsSeriesElementPerformanceSummary(report, "NetworkDetailsSeriesElementPerformanceSummaryTableID_" + suffix), ref singleReport, "Series Element Performance Summary", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPerformanceSummary_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPerformanceSummary_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsSeriesElementPinVoltageCurrentDetails(report, "NetworkDetailsSeriesElementPinVoltageCurrentDetailsTableID_" + suffix), ref singleReport, "Series Element Pin Voltage/Current Details", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPinVoltageCurrentDetails_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsSeriesElementPinVoltageCurrentDetails_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsFailedViaSummary(report, "NetworkDetailsFailedViaSummaryTableID_" + suffix), ref singleReport, "Failed Via Summary", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsFailedViaSummary_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsFailedViaSummary_TablePlace:-->", TableTemplateType.Sortered);
                ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsExcessiveNonViaCurrentDensity(report, "NetworkDetailsExcessiveNonViaCurrentDensityTableID_" + suffix), ref singleReport, "Excessive Non-Via Current Density", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsExcessiveNonViaCurrentDensity_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsExcessiveNonViaCurrentDensity_TablePlace:-->", TableTemplateType.Sortered);
            }

            // The component definition summary sits outside both optional parts and is added for
            // every network.
            ResultTableToHtmlHelper.InsertIntoReport(new ReportTableNetworkDetailsComponentDefinitionSummary(report, "NetworkDetailsComponentDefinitionSummaryTableID_" + suffix), ref singleReport, "Component Definition Summary", "signature96t0879g09870gj0m_ReportSignature_NetworkDetailsComponentDefinitionSummary_TableID", "<!--signature96t0879g09870gj0m_ReportSignature_NetworkDetailsComponentDefinitionSummary_TablePlace:-->", TableTemplateType.Sortered);

            result += singleReport;

            // The filled block goes back at the recorded index, before the images are handled, so
            // InsertImages can find image markers whether they lie inside the restored block or
            // elsewhere in htmlReport.
            htmlReport = htmlReport.Insert(ind, result);

            InsertImages(report, ref htmlReport);
        }

        /// <summary>
        /// Either drops the additional-images block when there are no custom and no probe images,
        /// or fills the custom and probe image parts separately. Each part takes a one-image
        /// template out of the page, appends one filled copy per image and inserts the result where
        /// the template was.
        /// </summary>
        private static void InsertImages(IAnalyzeReport report, ref string htmlReport)
        {
            // Reached only when both lists are null or empty; with at least one image in either
            // list the code below runs.
            if ((report.CustomImages == null || !report.CustomImages.Any()) && (report.ProbesImages == null || !report.ProbesImages.Any()))
            {
                if ((report.CustomImages == null || !report.CustomImages.Any()) && (report.ProbesImages == null || !report.ProbesImages.Any()))
                {
                    var partAdditional = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureAdditionalImagesPartStart,
                        InReportSignatureAdditionalImagesPartEnd, out _, false);

                    // Also replaces any copy of the extracted block text still in htmlReport with
                    // an empty string.
                    ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, partAdditional, string.Empty);
                    return;
                }
            }

            // The section heading is filled only when there is at least one image to show.
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, InReportSignatureCustomImagesSection, "Images");

            StringBuilder contentBuilder = new StringBuilder();

            var partStart = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureCustomImagesResultsPartStart,
                InReportSignatureCustomImagesResultsPartEnd, out var indexCustomImage, false);

            // Can be null here when only probe images exist. The builder then stays empty and an
            // empty string is inserted at the custom-images spot. Example: no custom images and
            // two probe images give an empty custom part and two probe sections.
            if (report.CustomImages != null)
            {
                foreach (var image in report.CustomImages)
                {
                    var imageName = image.CustomName;
                    // Each image starts from a fresh copy of the template, so one image's values
                    // never leak into the next.
                    var newSection = partStart;
                    ExportReportToHtmlHelper.ReplaceSignature(ref newSection, InReportSignatureImageCustomName, imageName);
                    ExportReportToHtmlHelper.ReplaceSignature(ref newSection, InReportSignatureCustomImageFileName, image.ReportRelativeFilePath);
                    ExportReportToHtmlHelper.ReplaceSignature(ref newSection, InReportSignatureImageCustomName, imageName);
                    contentBuilder.Append(newSection);
                }
            }

            htmlReport = htmlReport.Insert(indexCustomImage, contentBuilder.ToString());
            // Removes any leftover copy of the raw template text so that unfilled placeholders do
            // not stay in the page.
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, partStart, string.Empty);

            var contentProbeBuilder = new StringBuilder();

            // Probe images follow the same extract, repeat and insert pattern as custom images,
            // with a description placeholder added.
            var partProbeStart = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureProbeImagesResultsPartStart,
                InReportSignatureProbeImagesResultsPartEnd, out var indexProbeImage, false);

            if (report.ProbesImages != null)
            {
                foreach (var image in report.ProbesImages)
                {
                    var imageName = image.CustomName;
                    var newSection = partProbeStart;
                    ExportReportToHtmlHelper.ReplaceSignature(ref newSection, InReportSignatureImageProbeName, imageName);
                    // Description must not be null, because ReplaceLineBreaks calls Replace on it.
                    ExportReportToHtmlHelper.ReplaceSignature(ref newSection, InReportSignatureImageProbeDescription, ReplaceLineBreaks(image.Description));
                    ExportReportToHtmlHelper.ReplaceSignature(ref newSection, InReportSignatureProbeImageFileName, image.ReportRelativeFilePath);
                    ExportReportToHtmlHelper.ReplaceSignature(ref newSection, InReportSignatureImageProbeName, imageName);
                    contentProbeBuilder.Append(newSection);
                }
            }

            htmlReport = htmlReport.Insert(indexProbeImage, contentProbeBuilder.ToString());
            ExportReportToHtmlHelper.ReplaceSignature(ref htmlReport, partProbeStart, string.Empty);
        }

        /// <summary>
        /// Turns each "\n" into "&lt;br&gt;" so line breaks survive in HTML; a "\r\n" pair becomes
        /// "\r&lt;br&gt;".
        /// </summary>
        private static string ReplaceLineBreaks(string text)
        {
            return text.Replace("\n", "<br>");
        }
    }
}
