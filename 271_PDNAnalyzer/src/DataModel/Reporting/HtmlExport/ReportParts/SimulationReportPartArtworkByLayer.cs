/*
 * Fills the heatmap section of an HTML report template with one block per artwork layer, or
 * removes parts of it, depending on the export settings. Insert chooses between dropping the whole
 * section and running the current density and voltage drop steps in turn. Each step either drops
 * its own sub-part or fills a per-layer template. For each layer it fills a copy of the text
 * between its row markers with the layer name and the image's report-relative path, then inserts
 * the joined copies into htmlReport. All changes are made by rewriting the one htmlReport string
 * passed by ref.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.ReportParts
{
    public class SimulationReportPartArtworkByLayer : SimulationReportPartBase
    {
        /// <summary>
        /// Markers around the whole heatmap section; that part is extracted only when both heatmap
        /// kinds are turned off.
        /// </summary>
        public const string InReportSignatureWholePartStart =
            "<!--" + SignaturePrefix + "Heatmaps Start-->";

        public const string InReportSignatureWholePartEnd =
            "<!--" + SignaturePrefix + "Heatmaps End-->";

        /// <summary>
        /// Markers around each heatmap kind's own sub-part, extracted when only that kind is turned
        /// off.
        /// </summary>
        public const string InReportSignatureCurrentDensityHeatmapPartStart =
            "<!--" + SignaturePrefix + "Heatmap for Current Density Start-->";

        public const string InReportSignatureCurrentDensityHeatmapPartEnd =
            "<!--" + SignaturePrefix + "Heatmap for Current Density End-->";

        public const string InReportSignatureVoltageDropHeatmapPartStart =
            "<!--" + SignaturePrefix + "Heatmap for Voltage Drop Start-->";

        public const string InReportSignatureVoltageDropHeatmapPartEnd =
            "<!--" + SignaturePrefix + "Heatmap for Voltage Drop End-->";

        /// <summary>
        /// Markers around the current density row template; the text between them is repeated once
        /// per layer.
        /// </summary>
        public const string InReportSignatureCurrentDensityTableStart =
            "<!--" + SignaturePrefix + "HeatmapForCurrentDensityLineStart-->";

        public const string InReportSignatureCurrentDensityTableEnd =
            "<!--" + SignaturePrefix + "HeatmapForCurrentDensityLineEnd-->";

        /// <summary>
        /// Placeholders inside the row template: LayerName and ImageName both receive the layer's
        /// name, and ImageFileName receives the image's report-relative path.
        /// </summary>
        public const string InReportSignatureCurrentDensityLayerName =
            SignaturePrefix + "HeatmapForCurrentDensity_LayerName";

        public const string InReportSignatureCurrentDensityImageFileName =
            SignaturePrefix + "HeatmapForCurrentDensity_ImageFileName";

        public const string InReportSignatureCurrentDensityImageName =
            SignaturePrefix + "HeatmapForCurrentDensity_ImageName";

        /// <summary>
        /// Same roles as the current density row markers and placeholders, applied to the voltage
        /// drop heatmap.
        /// </summary>
        public const string InReportSignatureVoltageDropTableStart =
            "<!--" + SignaturePrefix + "HeatmapForVoltageDropLineStart-->";

        public const string InReportSignatureVoltageDropTableEnd =
            "<!--" + SignaturePrefix + "HeatmapForVoltageDropLineEnd-->";

        public const string InReportSignatureVoltageDropLayerName =
            SignaturePrefix + "HeatmapForVoltageDrop_LayerName";

        public const string InReportSignatureVoltageDropImageFileName =
            SignaturePrefix + "HeatmapForVoltageDrop_ImageFileName";

        public const string InReportSignatureVoltageDropImageName =
            SignaturePrefix + "HeatmapForVoltageDrop_ImageName";

        public static void Insert(IAnalyzeReport analyzeReport, IExportReportSettings exportReportSettings,
            ref string htmlReport)
        {
            // When both heatmap kinds are off, the outer part is extracted in one call and neither
            // per-kind step runs.
            if (!exportReportSettings.IncludeHeatmapForCurrentDensity &&
                !exportReportSettings.IncludeHeatmapForVoltageDrop)
            {
                int startIndex;
                ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureWholePartStart,
                    InReportSignatureWholePartEnd, out startIndex);
            }
            else
            {
                // Both steps work on the same string in sequence; each finds its own markers in
                // the text it receives, so no index from the first step is reused by the second.
                InsertHeatmapForCurrentDensity(analyzeReport, exportReportSettings, ref htmlReport);
                InsertHeatmapForVoltageDrop(analyzeReport, exportReportSettings, ref htmlReport);
            }
        }

        private static void InsertHeatmapForCurrentDensity(IAnalyzeReport analyzeReport,
            IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            if (!exportReportSettings.IncludeHeatmapForCurrentDensity)
            {
                int startIndex;
                ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport, InReportSignatureCurrentDensityHeatmapPartStart,
                    InReportSignatureCurrentDensityHeatmapPartEnd, out startIndex);
            }
            else
            {
                int endIndex;
                // The text between the row markers becomes the template for one layer, and
                // endIndex is the position where the generated rows are inserted afterwards.
                string tableTemplate = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport,
                    InReportSignatureCurrentDensityTableStart,
                    InReportSignatureCurrentDensityTableEnd, out endIndex, false);
                var fullPartToInsert = string.Empty;
                // With no layers, fullPartToInsert stays empty and the insert below leaves
                // htmlReport unchanged.
                foreach (var artworkLayerItem in analyzeReport.CurrentDensityArtworkLayers)
                {
                    var layerName = artworkLayerItem.Name;
                    // Strings are immutable, so ReplaceSignature rebinding tableTemplateCopy
                    // leaves tableTemplate untouched for the next layer.
                    var tableTemplateCopy = tableTemplate;
                    ExportReportToHtmlHelper.ReplaceSignature(ref tableTemplateCopy,
                        InReportSignatureCurrentDensityLayerName, layerName);
                    // The cast needs the concrete AnalyzeReport type; any other IAnalyzeReport
                    // implementation throws InvalidCastException here. The image description is
                    // looked up by the layer's ImagePath to get the path written into the HTML.
                    IImageDescription imageDescription =
                        ((AnalyzeReport) analyzeReport).ReportImageCacheService.GetImageDescriptionByFilePath(artworkLayerItem.ImagePath);
                    ExportReportToHtmlHelper.ReplaceSignature(ref tableTemplateCopy, InReportSignatureCurrentDensityImageFileName,
                        imageDescription.ReportRelativeFilePath);
                    ExportReportToHtmlHelper.ReplaceSignature(ref tableTemplateCopy,
                        InReportSignatureCurrentDensityImageName, layerName);
                    // Rows are appended in the order the layers are enumerated; for example,
                    // layers Top then Bottom give Top's row followed by Bottom's.
                    fullPartToInsert += tableTemplateCopy;
                }
                // A single insert at the reported position places all generated rows together.
                htmlReport = htmlReport.Insert(endIndex, fullPartToInsert);
            }
        }

        /// <summary>
        /// Mirrors the current density step, using the voltage drop markers and
        /// VoltageDropArtworkLayers; any change to row handling has to be made in both methods to
        /// keep the two heatmap sections alike.
        /// </summary>
        private static void InsertHeatmapForVoltageDrop(IAnalyzeReport analyzeReport,
            IExportReportSettings exportReportSettings, ref string htmlReport)
        {
            if (!exportReportSettings.IncludeHeatmapForVoltageDrop)
            {
                int startIndex;
                ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport,
                    InReportSignatureVoltageDropHeatmapPartStart,
                    InReportSignatureVoltageDropHeatmapPartEnd, out startIndex);
            }
            else
            {
                int endIndex;
                string tableTemplate = ExportReportToHtmlHelper.ExtractSignedPart(ref htmlReport,
                    InReportSignatureVoltageDropTableStart,
                    InReportSignatureVoltageDropTableEnd, out endIndex, false);
                var fullPartToInsert = string.Empty;
                foreach (var artworkLayerItem in analyzeReport.VoltageDropArtworkLayers)
                {
                    var layerName = artworkLayerItem.Name;
                    var tableTemplateCopy = tableTemplate;
                    ExportReportToHtmlHelper.ReplaceSignature(ref tableTemplateCopy,
                        InReportSignatureVoltageDropLayerName, layerName);
                    IImageDescription imageDescription =
                        ((AnalyzeReport) analyzeReport).ReportImageCacheService.GetImageDescriptionByFilePath(artworkLayerItem.ImagePath);
                    ExportReportToHtmlHelper.ReplaceSignature(ref tableTemplateCopy, InReportSignatureVoltageDropImageFileName,
                        imageDescription.ReportRelativeFilePath);
                    ExportReportToHtmlHelper.ReplaceSignature(ref tableTemplateCopy,
                        InReportSignatureVoltageDropImageName, layerName);
                    fullPartToInsert += tableTemplateCopy;
                }
                htmlReport = htmlReport.Insert(endIndex, fullPartToInsert);
            }
        }
    }
}
