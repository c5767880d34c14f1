/*
 * Popup window that stays off the taskbar and links its view model to the window, its Closing
 * event and the embedded browser's view model.
 */
namespace Workflow.Views;

/// <summary>
/// Interaction logic for BrowserPopupWindow.xaml
/// </summary>
public partial class BrowserPopupWindow
{
    public ViewModels.BrowserPopupViewModel ViewModel { get; }

    public BrowserPopupWindow()
    {
        ViewModel = new ViewModels.BrowserPopupViewModel();
        ShowInTaskbar = false;
        InitializeComponent();
        DataContext = ViewModel;
        ViewModel.ViewContent = this;
        Closing += ViewModel.OnWindowClosing;
        // BrowserControl exists only after InitializeComponent above.
        ViewModel.BrowserViewModel = BrowserControl.ViewModel;
    }
}
