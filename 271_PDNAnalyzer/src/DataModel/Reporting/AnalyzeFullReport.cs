/*
 * Gathers everything a full analysis report needs: header text (version, timestamp, project,
 * engine), global settings, layer information, project, general and board data, one combined graph
 * bitmap and one IAnalyzeReport per analysed network. BuildReportDataFile turns that data into
 * JSON inside the report folder and copies a setup folder beside it. ClearUnusedCacheImages
 * gathers every artwork image path the per-network reports still reference and hands them to the
 * cache service's DeleteUnusedImages. Dispose releases the combined bitmap and then each
 * per-network report, so both belong to this object once attached.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PDNAnalyzer.DataModel.Reporting
{
    internal class AnalyzeFullReport : IAnalyzeFullReport
    {
        /// <summary>
        /// Never null; callers add to it after construction, and its order is the order of the
        /// Networks array in the JSON.
        /// </summary>
        public IList<IAnalyzeReport> Reports { get; } = new List<IAnalyzeReport>();

        /// <summary>
        /// The cache service is used only by ClearUnusedCacheImages.
        /// </summary>
        public AnalyzeFullReport(IReportImageCacheService reportImagesHelper)
        {
            ReportImagesHelper = reportImagesHelper;
        }

        public IReportImageCacheService ReportImagesHelper { get; }
        public string PDNAnalyzerVersion { get; set; }
        public string DateTime { get; set; }
        public string ProjectName { get; set; }
        public string SimulationEngineName { get; set; }

        public IEnumerable<IAnalyzerGlobalSettingsItem> AnalyzerSettings { get; set; }
        public IEnumerable<ILayerInfoItem> LayersInfo { get; set; }

        public Bitmap FullGraphBitmap { get; set; }

        public ProjectInfoReport AnalyzedProject { get; set; }

        public GeneralInfo GeneralInfo { get; set; }

        public ReportBoardInfo ReportBoardInfo { get; set; }

        /// <summary>
        /// Writes ReportData.json into the report folder (the header, settings, layers, analysed
        /// project, general and board information and the networks reported) and copies the setup
        /// data folder's files, when there is one, into its SetupData folder.
        /// </summary>
        public void BuildReportDataFile(string reportFolder, string setupDataFolder)
        {
            // Created first so the JSON write has a folder; CreateDirectory does nothing when the
            // folder already exists.
            System.IO.Directory.CreateDirectory(reportFolder);
            // Shapes the JSON: settings shrink to Parameter/Value pairs, a null settings or layer
            // list is written as null, and each network is written by name only, with null for a
            // report whose Network is unset.
            var data = new
            {
                PDNAnalyzerVersion,
                DateTime,
                ProjectName,
                SimulationEngineName,
                AnalyzerSettings = AnalyzerSettings?.Select(item => new { item.Parameter, item.Value }).ToArray(),
                LayersInfo = LayersInfo?.ToArray(),
                AnalyzedProject,
                GeneralInfo,
                ReportBoardInfo,
                Networks = Reports.Select(report => report.Network?.Name).ToArray(),
            };
            // Overwrites any earlier ReportData.json; indented formatting keeps it readable by
            // hand.
            System.IO.File.WriteAllText(System.IO.Path.Combine(reportFolder, "ReportData.json"), Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented));

            // A missing or null setup folder skips the copy, since Directory.Exists returns false
            // for both.
            if (!System.IO.Directory.Exists(setupDataFolder))
                return;
            var target = System.IO.Path.Combine(reportFolder, "SetupData");
            foreach (var file in System.IO.Directory.GetFiles(setupDataFolder, "*", System.IO.SearchOption.AllDirectories))
            {
                // Rebuilds the path relative to the setup folder, e.g. setup folder X and file
                // X\a\b.txt give SetupData\a\b.txt under the report folder.
                var copy = System.IO.Path.Combine(target, file.Substring(setupDataFolder.Length).TrimStart('\\', '/'));
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(copy));
                // Files already in SetupData are overwritten.
                System.IO.File.Copy(file, copy, true);
            }
        }

        public void ClearUnusedCacheImages()
        {
            // Takes both the current-density and voltage-drop image paths of every network;
            // duplicates are kept.
            var allImagesUsed = this.Reports.SelectMany(analyzeReport => analyzeReport.CurrentDensityArtworkLayers.Concat(
                    analyzeReport.VoltageDropArtworkLayers).Select(artworkLayerItem => artworkLayerItem.ImagePath)).ToArray();

            ReportImagesHelper.DeleteUnusedImages(allImagesUsed);
        }

        public void Dispose()
        {
            FullGraphBitmap?.Dispose();

            // Each report also deletes its own cached artwork images and bitmaps.
            foreach (IAnalyzeReport rep in Reports)
            {
                rep.Dispose();
            }
        }
    }
}
