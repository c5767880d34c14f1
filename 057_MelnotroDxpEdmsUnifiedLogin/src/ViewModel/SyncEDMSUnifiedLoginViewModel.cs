/*
 * Drives a sign-in dialog that runs the interactive unified authorization against the auth and
 * action-wait URLs from the DXP server manager's discovery service. SigninCommand runs only while
 * no login is in progress, and BreakCommand only while one is. Break and the window's closing
 * handler both cancel the current attempt through a shared cancellation token source, which each
 * sign-in replaces. On success the refresh token is stored and Result is set to true; on failure
 * Result is set to false, and each assignment raises OnSetResult. Once the window is closing,
 * failures no longer show an error box.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Edms.UnifiedLogin.Properties;
using Melnotro.Dxp.Edms.UnifiedLogin.Services;
using Melnotro.Identity.Authentication;

namespace Melnotro.Dxp.Edms.UnifiedLogin.ViewModel;

public class SyncEDMSUnifiedLoginViewModel : NotifyPropertyChangedBase
{
    private bool loginInProgress;
    /// <summary>
    /// Set by OnClose and never cleared; while true, ShowErrorAndCloseForm skips the error box.
    /// </summary>
    private bool closeInProgress = false;
    private bool result;
    
    /// <summary>
    /// Set only after a successful authorization.
    /// </summary>
    public string RefreshToken { get; set; }
    public bool LoginInProgress
    {
        get => loginInProgress;
        set
        {
            Set(ref loginInProgress, value);
            // Makes WPF query CanExecute again at once, so Sign in and Break switch state as soon
            // as the flag changes.
            CommandManager.InvalidateRequerySuggested();
        }
    }

    public bool Result
    {
        get => result;
        private set
        {
            Set(ref result, value);
            // Invoked on every assignment, after Set, so the host is notified of success and of
            // failure alike.
            OnSetResult?.Invoke();
        }
    }
    
    public ICommand SigninCommand { get; }
    public ICommand BreakCommand { get; }
    
    public event Action OnSetResult;

    private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();


    public SyncEDMSUnifiedLoginViewModel()
    {
        closeInProgress = false;
        /*
         *  We should avoid command handlers and any other event handlers to have asynchronous logic to guarantee that viewModel
         *  will not be disposed before the end of operation.
         *  This rule applies to all platforms.
         *
         *  For this very reason async command is used
         */
        SigninCommand = new AsyncCommand(SigninAsync, () => !LoginInProgress, false);
        BreakCommand = new SimpleCommand(Break, () => LoginInProgress);
    }
    
    private async Task SigninAsync()
    {
        LoginInProgress = true;

        try
        {
            var lServerManager = EDP.Utils.GetDXPServerManager();
            if (lServerManager == null)
            {
                throw new Exception(Resources.ErrorDXPServerManagerIsNotAvailable);
            }

            // The null-conditional turns a missing discovery service into an empty URL, which the
            // check below reports as an error.
            var authServiceUrl = lServerManager.GetDiscoveryService()?.AuthServiceUrl();

            if (string.IsNullOrEmpty(authServiceUrl))
            {
                throw new Exception(Resources.ErrorAuthServiceAddressEmpty);
            }

            var actionWaitServiceUrl = lServerManager.GetDiscoveryService()?.ActionWaitServiceUrl();
            if (string.IsNullOrEmpty(actionWaitServiceUrl))
            {
                throw new Exception(Resources.ErrorActionWaitServiceIsEmpty);
            }

            var request =
                new AuthRequest("YOUR_SYNC_EDMS_APPLICATION_ID", authServiceUrl, actionWaitServiceUrl, true);

            // A new source per attempt, so an earlier Break or close does not cancel this sign-in.
            cancellationTokenSource = new CancellationTokenSource();
            var result = await ApiProxy.Authorize(request, cancellationTokenSource.Token);

            RefreshToken = result.RefreshToken;
            // Cleared before Result so that OnSetResult handlers already see the login as
            // finished.
            LoginInProgress = false;

            Result = true;

            DXP.GlobalVars.GUIManager.BringMainWindowToTop();
        }
        catch (TimeoutException)
        {
            ShowErrorAndCloseForm(Resources.ErrorLoginTimeout);
        }
        catch (AggregateException ae)
        {
            var message = ae.InnerException is AuthenticationCanceledException
                ? Resources.AuthenticationCanceled
                : ae.InnerException?.Message ?? ae.Message;

            // A failure caused by Break or by closing is silent and leaves Result unchanged.
            if (!cancellationTokenSource.Token.IsCancellationRequested)
            {
                ShowErrorAndCloseForm(message);
            }
        }
        catch (Exception e)
        {
            ShowErrorAndCloseForm(e.Message);
        }
    }

    private void Break()
    {
        // Always true for a token from a CancellationTokenSource, so the running attempt is always
        // cancelled.
        if (cancellationTokenSource.Token.CanBeCanceled)
        {
            cancellationTokenSource.Cancel();

        }

        // This allows user to cancel login process without any additional confirmation.
        LoginInProgress = false;
    }

    private void ShowErrorAndCloseForm(string errorMessage)
    {
        DXP.GlobalVars.GUIManager.BringMainWindowToTop();

        // Result is still set to false below when the box is skipped, so OnSetResult fires in both
        // cases.
        if (!closeInProgress)
        {
            DXP.Utils.ShowError(string.Format(Resources.SignInErrorTemplate, errorMessage), "");
        }

        LoginInProgress = false;
        Result = false;
    }
    
     internal void OnClose(object sender, System.ComponentModel.CancelEventArgs e)
     {
         // Set before cancelling, so any failure from the cancelled sign-in that reaches
         // ShowErrorAndCloseForm shows no error box while the window closes.
         closeInProgress = true;

         if (cancellationTokenSource.Token.CanBeCanceled)
         {
             cancellationTokenSource.Cancel();
         }
     }
}
