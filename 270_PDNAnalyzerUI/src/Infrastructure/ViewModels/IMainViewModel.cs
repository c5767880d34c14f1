/*
 * Contract for the top-level view model: shared settings such as theme and density unit, loading
 * and unloading data, reporting a simulation's start, progress and end, and requesting a license.
 * The start and end reports are awaitable tasks, while progress is a plain call.
 */
using System.Threading.Tasks;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.UI.ViewModels;

namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

/// <summary>
/// Represent main view for UI. Main window, modal dialogs and etc.
/// </summary>
public interface IMainViewModel
{
    bool IsGeometryOutdated { get; set; }
    CurrentDensityUnit CurrentDensityUnit { get; }
    string CurrentUiTheme { get; set; }
    ICommandProxyManager CommandProxy { get; }

    void LoadData();

    void UnloadData();

    INetworkTreeManager GetTreeManager();

    ISimulatorInfo GetSimulatorInfo();

    void ReportSimulationProgress(string info);

    Task ReportSimulationStart();

    Task ReportSimulationEnd();

    bool RequestLicense();
}
