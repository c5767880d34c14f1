/*
 * Holds the results for one network in a report: the network, its current density and voltage drop
 * artwork layers, two bitmaps, a NetworkPower value, and one sequence per table section. Worst
 * margins come in both absolute and percent form. IAnalyzeFullReport.Reports collects these
 * reports, and both interfaces are IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

namespace PDNAnalyzer.Contracts.DataModel.Reporting;

public interface IAnalyzeReport : IDisposable
{
    IEnumerable<IArtworkLayerItem> CurrentDensityArtworkLayers { get; }

    IEnumerable<IArtworkLayerItem> VoltageDropArtworkLayers { get; }

    INetworkDataModel Network { get; }

    string? Passed { get; }

    Bitmap? GraphBitmap { get; }

    Bitmap? NetworkDetailsBitmap { get; }

    double NetworkPower { get; }

    IEnumerable<IWorstMargins> WorstMarginsInfoAbsolute { get; }

    IEnumerable<IWorstMargins> WorstMarginsInfoPercent { get; }

    IEnumerable<IListOfViolations> ListOfViolationsInfo { get; }

    IEnumerable<IVoltageSourcePerformanceSummary> VoltageSourcePerformanceSummaryInfo { get; }

    IEnumerable<IVoltageSourcePinVoltageCurrentDetails> VoltageSourcePinVoltageCurrentDetailsInfo { get; }

    IEnumerable<ILoadPerformanceSummary> LoadPerformanceSummaryInfo { get; }

    IEnumerable<ILoadPinVoltageCurrentDetails> LoadPinVoltageCurrentDetailsInfo { get; }

    IEnumerable<ISeriesElementPerformanceSummary> SeriesElementPerformanceSummaryInfo { get; }

    IEnumerable<ISeriesElementPinVoltageCurrentDetails> SeriesElementPinVoltageCurrentDetails { get; }

    IEnumerable<IFailedViaSummary> FailedViaSummaryInfo { get; }

    IEnumerable<IExcessiveNonViaCurrentDensity> ExcessiveNonViaCurrentDensityInfo { get; }

    IEnumerable<IComponentDefinitionSummary> ComponentDefinitionSummariesInfo { get; }

    IEnumerable<IImageDescription> CustomImages { get; }

    /// <summary>
    /// ProbesImages is the only settable member and may be null, while CustomImages is annotated as
    /// non-null.
    /// </summary>
    IEnumerable<IImageDescription>? ProbesImages { get; set; }

    /// <summary>
    /// The two bitmaps are get-only and are replaced only through these setters, which accept null.
    /// </summary>
    void SetGraphBitmap(Bitmap? value);

    void SetNetworkDetailsBitmap(Bitmap? value);
}
