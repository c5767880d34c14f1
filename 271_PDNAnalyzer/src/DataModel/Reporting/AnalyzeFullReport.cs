using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PDNAnalyzer.DataModel.Reporting
{
    /// <summary>
    /// Owns the per-network reports and the full graph bitmap; disposing this disposes both, so
    /// reports added here must not be disposed elsewhere.
    /// </summary>
    internal class AnalyzeFullReport : IAnalyzeFullReport
    {
        public IList<IAnalyzeReport> Reports { get; } = new List<IAnalyzeReport>();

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

        public void ClearUnusedCacheImages()
        {
            // Collects every artwork image path from both current-density and voltage-drop layers
            // of all reports; any image not in this list is treated as unused by the cache
            // service.
            var allImagesUsed = this.Reports.SelectMany(analyzeReport => analyzeReport.CurrentDensityArtworkLayers.Concat(
                    analyzeReport.VoltageDropArtworkLayers).Select(artworkLayerItem => artworkLayerItem.ImagePath)).ToArray();

            // Must run after all reports are added, or images of reports added later would be
            // deleted as unused.
            ReportImagesHelper.DeleteUnusedImages(allImagesUsed);
        }

        /// <summary>
        /// Disposes each child report, which also removes its artwork images from the cache.
        /// </summary>
        public void Dispose()
        {
            FullGraphBitmap?.Dispose();

            foreach (IAnalyzeReport rep in Reports)
            {
                rep.Dispose();
            }
        }
    }
}
