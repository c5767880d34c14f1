/*
 * Holds the result of analysing one network: artwork images stored as cache paths, graph and
 * details bitmaps, power, pass state and the tables of margins, violations, sources, loads, series
 * elements, failed vias, current density and component definitions. Each table is set as a whole
 * sequence by the code that builds the report. Dispose looks up each artwork image path in the
 * cache service and deletes the matching cached image, then disposes both bitmaps, so those images
 * and bitmaps belong to the report once attached.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.DataModel.Reporting.HDRExport;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.Services;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel.Reporting.HtmlExport;

namespace PDNAnalyzer.DataModel.Reporting
{
    internal class AnalyzeReport : IAnalyzeReport
    {
        public AnalyzeReport(IReportImageCacheService reportImageCacheService)
        {
            ReportImageCacheService = reportImageCacheService;
        }

        /// <summary>
        /// Used only in Dispose, to map artwork paths back to cached image descriptions.
        /// </summary>
        public IReportImageCacheService ReportImageCacheService { get; }
        // common
        public IEnumerable<IArtworkLayerItem> CurrentDensityArtworkLayers { get; set; }
        /// <summary>
        /// Enumerated together with CurrentDensityArtworkLayers by Dispose and by the full report's
        /// ClearUnusedCacheImages, so both must be set before either runs.
        /// </summary>
        public IEnumerable<IArtworkLayerItem> VoltageDropArtworkLayers { get; set; }
        public INetworkDataModel Network { get; set; }
        /// <summary>
        /// Disposed in Dispose; assigning a new bitmap leaves the previous one undisposed.
        /// </summary>
        public Bitmap GraphBitmap { get; set; }
        public Bitmap NetworkDetailsBitmap { get; set; }
        public double NetworkPower { get; set; }
        /// <summary>
        /// Pass state kept as text, not as a bool.
        /// </summary>
        public string Passed { get; set; }

        // worst margin tables
        public IEnumerable<IWorstMargins> WorstMarginsInfoAbsolute { get; set; }
        /// <summary>
        /// Same IWorstMargins shape as the absolute list, so it can hold WorstPercentMargins rows,
        /// whose labels mark the value as a percentage.
        /// </summary>
        public IEnumerable<IWorstMargins> WorstMarginsInfoPercent { get; set; }

        // list of violations
        public IEnumerable<IListOfViolations> ListOfViolationsInfo { get; set; }

        // Voltage Sources
        public IEnumerable<IVoltageSourcePerformanceSummary> VoltageSourcePerformanceSummaryInfo { get; set; }
        public IEnumerable<IVoltageSourcePinVoltageCurrentDetails> VoltageSourcePinVoltageCurrentDetailsInfo { get; set; }

        // Loads
        public IEnumerable<ILoadPerformanceSummary> LoadPerformanceSummaryInfo { get; set; }
        public IEnumerable<ILoadPinVoltageCurrentDetails> LoadPinVoltageCurrentDetailsInfo { get; set; }

        // Series elements
        public IEnumerable<ISeriesElementPerformanceSummary> SeriesElementPerformanceSummaryInfo { get; set; }
        public IEnumerable<ISeriesElementPinVoltageCurrentDetails> SeriesElementPinVoltageCurrentDetails { get; set; }

        // Failed vias
        public IEnumerable<IFailedViaSummary> FailedViaSummaryInfo { get; set; }

        // Excessive Current
        public IEnumerable<IExcessiveNonViaCurrentDensity> ExcessiveNonViaCurrentDensityInfo { get; set; }

        // Resistor / Inductor Components Definition
        public IEnumerable<IComponentDefinitionSummary> ComponentDefinitionSummariesInfo { get; set; }

        /// <summary>
        /// Dispose does not touch these images or ProbesImages.
        /// </summary>
        public IEnumerable<IImageDescription> CustomImages { get; set; }

        public IEnumerable<IImageDescription> ProbesImages { get; set; }

        /// <summary>
        /// Same effect as the property setter; the bitmap passes into this report's ownership.
        /// </summary>
        public void SetGraphBitmap(Bitmap value)
        {
            GraphBitmap = value;
        }

        public void SetNetworkDetailsBitmap(Bitmap value)
        {
            NetworkDetailsBitmap = value;
        }

        public void Dispose()
        {
            // Walks current-density layers first, then voltage-drop layers; both sequences must be
            // non-null here.
            foreach (var artworkLayerItem in this.CurrentDensityArtworkLayers.Concat(this.VoltageDropArtworkLayers))
            {
                // A path with no cached entry gives null and is skipped.
                var image = this.ReportImageCacheService.GetImageDescriptionByFilePath(artworkLayerItem.ImagePath);
                if (image != null)
                    this.ReportImageCacheService.DeleteImages(new[] { image });
            }

            // Either bitmap may be null.
            GraphBitmap?.Dispose();
            NetworkDetailsBitmap?.Dispose();
        }
    }
}
