/*
 * Declares the reporting operations of the analyzer repository. These operations build per-network
 * analysis reports into one shared full report, rebuild chosen report sections and look up the
 * report for a network. They also export either the full report or one network's report as HTML.
 */
#region using directives



#endregion
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Analytics;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Primitives;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.DataModel.Visualization;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories.Validation;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.Contracts.Services.Validators;
using PDNAnalyzer.Customization.Templates;

namespace PDNAnalyzer.Contracts.Repositories
{
    public interface IPDNARepository
    {
        IIndicator Indicator { get; }
        IAnalyzeFullReport AnalyzeFullReport { get; }
        Task LoadNetworkAnalyzeReportAsync(IPDNADocument document, INetworkDataModel[] networkDataModels, Melnotro.Data.Dimensional.DimPreferences dimPreferences, CancellationToken cancelToken);

        /// <summary>
        /// The reportProperty flags choose which report sections get filled; the default asks for
        /// every section.
        /// </summary>
        Task UpdateNetworkAnalyzeReportAsync(IPDNADocument document, INetworkDataModel[] networkDataModels, Melnotro.Data.Dimensional.DimPreferences dimPreferences, ReportProperty reportProperty = ReportProperty.All);

        Task ExportFullReportToHtmlAndOpenTargetDirectoryAsync(IPDNADocument document, CancellationToken cancellationToken);

        Task ExportToHtmlAndOpenTargetDirectoryAsync(IPDNADocument document, INetworkDataModel networkDataModel);

        /// <summary>
        /// Looks up the stored report for one network in the full report that
        /// LoadNetworkAnalyzeReportAsync or UpdateNetworkAnalyzeReportAsync built.
        /// </summary>
        IAnalyzeReport GetAnalyzeReport(INetworkDataModel networkDataModel);

        Task<string> ExportToHtmlAsync(IPDNADocument document, IAnalyzeReport analyzeReport);
    }
}
