using System.Windows;
using Melnotro.Dxp.Edms.UnifiedLogin.ViewModel;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Views;

/// <summary>
/// The synchronizer's sign-in window (Factory.SynchronizerUnifiedLogin): signs in through the
/// browser and closes once the model has a result. Closing it cancels a sign-in in progress.
/// </summary>
public partial class SyncEDMSUnifiedLoginDialog : Window, IClosabe
{
    private readonly SyncEDMSUnifiedLoginViewModel viewModel;

    public SyncEDMSUnifiedLoginDialog(SyncEDMSUnifiedLoginViewModel viewModel)
    {
        this.viewModel = viewModel;
        InitializeComponent();
        DataContext = viewModel;
        viewModel.OnSetResult += OnSetResult;
        Closing += viewModel.OnClose;
        Closed += (s, e) => viewModel.OnSetResult -= OnSetResult;
    }

    /// <summary>
    /// A successful sign-in closes the window; a failed one has shown its error and closes too.
    /// </summary>
    private void OnSetResult()
    {
        Dispatcher.BeginInvoke(new Action(Close));
    }
}
