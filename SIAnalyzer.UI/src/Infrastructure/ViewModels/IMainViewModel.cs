using SIAnalyzer.Contracts.Services;
using SIAnalyzer.UI.ViewModels;

namespace SIAnalyzer.UI.Infrastructure.ViewModels;

/// <summary>
/// The analyzer's main view model as its rows and the document's view see it.
/// </summary>
public interface IMainViewModel
{
    string CurrentUiTheme { get; set; }

    SiAnalyzerStatus Status { get; }

    ICommandProxyManager CommandProxy { get; }

    Task LoadData();

    void UnloadData();

    IItemTreeManager<IItemTree> GetTreeManager();

    bool RequestLicense();

    void OnCustomConstraintsChanged();
}
