using System;
using System.Collections.Generic;
using System.Drawing;

namespace PDNAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// Full report over all networks; disposing it should release the bitmaps it holds.
/// </summary>
public interface IAnalyzeFullReport : IDisposable
{
    string? PDNAnalyzerVersion { get; }

    string? DateTime { get; }

    string? ProjectName { get; }

    string? SimulationEngineName { get; }

    IEnumerable<IAnalyzerGlobalSettingsItem> AnalyzerSettings { get; }

    IEnumerable<ILayerInfoItem> LayersInfo { get; }

    /// <summary>
    /// Graph covering every network, unlike the per-network GraphBitmap.
    /// </summary>
    Bitmap FullGraphBitmap { get; set; }

    /// <summary>
    /// One entry per analysed network.
    /// </summary>
    IList<IAnalyzeReport> Reports { get; }

    /// <summary>
    /// Drops cached images that are no longer needed.
    /// </summary>
    void ClearUnusedCacheImages();

    // The HTML export's part of the report (another version's model): the analysed project, the
    // header, the board, and the data file written beside the report.
    ProjectInfoReport AnalyzedProject { get; set; }

    GeneralInfo GeneralInfo { get; set; }

    ReportBoardInfo ReportBoardInfo { get; set; }

    /// <summary>
    /// Writes the report's data into the report folder, with a copy of the setup data folder.
    /// </summary>
    void BuildReportDataFile(string reportFolder, string setupDataFolder);
}
