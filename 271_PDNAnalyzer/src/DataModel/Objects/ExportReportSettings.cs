/*
 * Chooses which report sections to export, all on by default, and lists networks to leave out of
 * the report.
 */
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace PDNAnalyzer.DataModel.Objects
{
    public class ExportReportSettings : IExportReportSettings
    {
        public bool IncludeAnalyzerGlobalSettings { get; set; } = true;
        public INetworkDataModel?[]? IgnoreNetworkDataModels { get; set; }
        public bool IncludeLayerStackup { get; set; } = true;
        public bool IncludeHeatmapForCurrentDensity { get; set; } = true;
        public bool IncludeHeatmapForVoltageDrop { get; set; } = true;
        public bool IncludeSystemLevelResults { get; set; } = true;
        public bool IncludeNetworkResults { get; set; } = true;
        public bool IncludeDetailedAnalysisResults { get; set; } = true;

        public bool NetworkContainsInIgnoreList(INetworkDataModel? networkDataModel)
        {
            // A null list means nothing is ignored. Contains uses the networks' default equality,
            // and a null entry in the array matches a null argument.
            return IgnoreNetworkDataModels != null && IgnoreNetworkDataModels.Contains(networkDataModel);
        }
    }
}
