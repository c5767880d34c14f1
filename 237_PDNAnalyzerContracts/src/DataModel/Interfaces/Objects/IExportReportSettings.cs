/*
 * Report export settings. Each Include flag switches one report section on or off.
 * IgnoreNetworkDataModels holds networks the export ignores. NetworkContainsInIgnoreList tests one
 * network against that list, and how entries are matched is left to the implementation.
 */
using PDNAnalyzer.Contracts.DataModel.Primitives;

namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Objects
{
    public interface IExportReportSettings
    {
        bool IncludeAnalyzerGlobalSettings { get; set; }

        bool IncludeLayerStackup { get; set; }

        bool IncludeHeatmapForCurrentDensity { get; set; }

        bool IncludeHeatmapForVoltageDrop { get; set; }

        bool IncludeSystemLevelResults { get; set; }

        bool IncludeNetworkResults { get; set; }

        bool IncludeDetailedAnalysisResults { get; set; }

        INetworkDataModel[] IgnoreNetworkDataModels { get; set; }

        bool NetworkContainsInIgnoreList(INetworkDataModel networkDataModel);
    }
}
