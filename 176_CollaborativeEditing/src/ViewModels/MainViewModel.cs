using Melnotro.Controls.Wpf;
using CollaborativeEditing.Interfaces.ViewModels;

namespace CollaborativeEditing.ViewModels;

/// <summary>
/// The panel's content: the view model of the active board (or no data), which the module
/// switches as documents are activated, and the process begun on it.
/// </summary>
public class MainViewModel : NotifyPropertyChangedBase, IMainViewModel
{
    private ICollaborativeEditingViewModel currentView = new NoDataViewModel();

    public ICollaborativeEditingViewModel CurrentView { get => currentView; private set => Set(ref currentView, value); }

    public void SetCurrentView(ICollaborativeEditingViewModel viewModel)
    {
        CurrentView = viewModel ?? new NoDataViewModel();
    }

    public ICollaborativeEditingViewModel GetCurrentView() => CurrentView;

    public void BeginProcess() => CurrentView?.BeginProcess();

    public void EndProcess() => CurrentView?.EndProcess();

    public void Dispose()
    {
        CurrentView?.ClosePopup();
        CurrentView = new NoDataViewModel();
    }
}
