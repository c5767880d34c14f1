using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Dxp.Edms.UnifiedLogin.ViewModel;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Views;

/// <summary>
/// The client's sign-in window (Factory.UnifiedLogin). It is the place the host puts its
/// configuration selector in during a login, and it closes once the model has a result.
/// </summary>
public partial class EDMSUnifiedLoginDialog : Window, IClosabe, Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder
{
    private readonly EDMSUnifiedLoginViewModel viewModel;

    public EDMSUnifiedLoginDialog(EDMSUnifiedLoginViewModel viewModel)
    {
        this.viewModel = viewModel;
        InitializeComponent();
        DataContext = viewModel;
        PasswordBox.Password = viewModel.Password ?? string.Empty;
        viewModel.ConfigurationSelectorPlaceHolder = this;
        viewModel.OnSetResult += OnSetResult;
        Closing += viewModel.OnClose;
        Closed += (s, e) => viewModel.OnSetResult -= OnSetResult;
    }

    /// <summary>
    /// Shows the window modally and, after it closes, keeps the dispatcher running until a sign-in
    /// still in progress has ended, so the caller reads the model's final state.
    /// </summary>
    public void ShowDialogWaitRealClose()
    {
        ShowDialog();
        if (!viewModel.LoginInProgress)
            return;
        var frame = new DispatcherFrame();
        PropertyChangedEventHandler ended = (s, e) =>
        {
            if (!viewModel.LoginInProgress)
                frame.Continue = false;
        };
        viewModel.PropertyChanged += ended;
        Dispatcher.PushFrame(frame);
        viewModel.PropertyChanged -= ended;
    }

    private void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
        viewModel.Password = PasswordBox.Password;
    }

    private void OnSetResult()
    {
        if (viewModel.Result)
        {
            Dispatcher.BeginInvoke(new Action(Close));
        }
    }
}
