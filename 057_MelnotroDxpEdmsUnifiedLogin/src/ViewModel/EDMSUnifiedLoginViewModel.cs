using System.Collections.ObjectModel;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Edms.UnifiedLogin.Helpers;
using Melnotro.Dxp.Edms.UnifiedLogin.Model;
using Melnotro.Dxp.Edms.UnifiedLogin.Properties;
using Melnotro.Dxp.Edms.UnifiedLogin.Services;

namespace Melnotro.Dxp.Edms.UnifiedLogin.ViewModel;

/// <summary>
/// Model of the client's sign-in screen (Factory.UnifiedLogin): a server from the saved list or
/// typed in, signed in to through the browser (unified) or with user name and password (legacy,
/// optionally with the Windows session). A server without an authentication service turns the
/// screen to legacy mode. Result is set once per finished attempt; OnSetResult lets the window close.
/// </summary>
public class EDMSUnifiedLoginViewModel : NotifyPropertyChangedBase, Rt_EDMS.IEDMS_LoginToServerProgressHandler
{
    private readonly IConnectionProvider connectionProvider;

    private bool useLegacyLoginMode;
    private string serverAddress;
    private string username;
    private string password;
    private bool autoSignIn;
    private bool ntlmSignIn;
    private bool loginInProgress;
    private bool result;
    private string errorMessage;
    private ServerModel selectedServer;

    public EDMSUnifiedLoginViewModel(string applicationId, bool offlineAccess)
        : this(new ConnectionProvider(applicationId, offlineAccess))
    {
    }

    internal EDMSUnifiedLoginViewModel(IConnectionProvider connectionProvider)
    {
        this.connectionProvider = connectionProvider;
        SigninCommand = new AsyncCommand(SigninAsync, () => !LoginInProgress, false);
        BreakCommand = new SimpleCommand(Break, () => LoginInProgress);
    }

    public ObservableCollection<ServerModel> Servers { get; } = new ObservableCollection<ServerModel>();

    /// <summary>
    /// Choosing a saved server takes its address, user name and sign-in kind.
    /// </summary>
    public ServerModel SelectedServer
    {
        get => selectedServer;
        set
        {
            Set(ref selectedServer, value);
            if (value != null)
            {
                ServerAddress = value.URL;
                Username = value.Username;
                Password = value.Password;
                NtlmSignIn = value.NtlmSignIn;
                UseLegacyLoginMode = !value.UnifiedLogin;
            }
        }
    }

    public bool UseLegacyLoginMode { get => useLegacyLoginMode; set => Set(ref useLegacyLoginMode, value); }
    public string ServerAddress { get => serverAddress; set => Set(ref serverAddress, value); }
    public string Username { get => username; set => Set(ref username, value); }
    public string Password { get => password; set => Set(ref password, value); }
    public bool AutoSignIn { get => autoSignIn; set => Set(ref autoSignIn, value); }
    public bool NtlmSignIn { get => ntlmSignIn; set => Set(ref ntlmSignIn, value); }
    public string ErrorMessage { get => errorMessage; private set => Set(ref errorMessage, value); }

    /// <summary>
    /// The refresh token of a finished unified sign-in; empty after a legacy one.
    /// </summary>
    public string RefreshToken { get; private set; } = string.Empty;

    /// <summary>
    /// The host view its configuration selector goes in during a login (the dialog sets it).
    /// </summary>
    public Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder ConfigurationSelectorPlaceHolder { get; set; }

    public bool LoginInProgress
    {
        get => loginInProgress;
        set
        {
            Set(ref loginInProgress, value);
            CommandManager.InvalidateRequerySuggested();
        }
    }

    public bool Result
    {
        get => result;
        private set
        {
            Set(ref result, value);
            OnSetResult?.Invoke();
        }
    }

    public ICommand SigninCommand { get; }
    public ICommand BreakCommand { get; }

    public event Action OnSetResult;

    /// <summary>
    /// Fills Servers with the saved servers (cloud workspaces left out) and selects the one whose
    /// address matches ServerAddress.
    /// </summary>
    public void LoadServerList()
    {
        Servers.Clear();
        foreach (var server in DxpHelper.GetServerList())
        {
            Servers.Add(server);
        }
        var current = Servers.FirstOrDefault(s => s.URL.TrimUrl().SameText(ServerAddress.TrimUrl()));
        // Only marked: the address, user name and password given by the caller stay.
        selectedServer = current;
    }

    public void HandleProgress(Rt_EDMS.TDXPServerLoginEventType argEventType, string argMessage)
    {
        if (!string.IsNullOrEmpty(argMessage))
        {
            ErrorMessage = ErrorMessageHelper.ParseErrorMessage(argMessage);
        }
    }

    private async Task SigninAsync()
    {
        ErrorMessage = string.Empty;
        var serverUrl = ServerAddressHelper.FixSchemeAndPort(ServerAddress, connectionProvider.TouchLoginService);
        if (string.IsNullOrEmpty(serverUrl))
        {
            ErrorMessage = Resources.ErrorInvalidServerAddress;
            return;
        }
        ServerAddress = serverUrl;

        if (UseLegacyLoginMode)
        {
            SigninLegacy(serverUrl);
            return;
        }

        LoginInProgress = true;
        var loginResult = await connectionProvider.UnifiedLoginAsync(LoginModel.Unified(serverUrl, AutoSignIn), this, ConfigurationSelectorPlaceHolder);
        LoginInProgress = false;

        if (loginResult.IsSuccess)
        {
            RefreshToken = loginResult.RefreshToken ?? string.Empty;
            Result = true;
        }
        else if (loginResult == LoginResult.Unsupported)
        {
            // The server has no authentication service: sign in with user name and password.
            UseLegacyLoginMode = true;
        }
        else
        {
            // A cancelled attempt has an empty message and leaves the screen as it is.
            ErrorMessage = loginResult.ErrorMessage;
        }
    }

    private void SigninLegacy(string serverUrl)
    {
        LoginModel loginModel;
        if (NtlmSignIn)
        {
            if (!DxpHelper.ValidateNtlmServerAddress(serverUrl, out var ntlmError))
            {
                ErrorMessage = ntlmError;
                return;
            }
            Username = DxpHelper.GetNtlmUserName();
            loginModel = LoginModel.LegacyNtlm(serverUrl, Username, AutoSignIn);
        }
        else
        {
            loginModel = LoginModel.Legacy(serverUrl, Username, Password, AutoSignIn);
        }

        // The host logs in on its own and reports through HandleProgress.
        connectionProvider.LegacyConnectToServer(loginModel, this, ConfigurationSelectorPlaceHolder);
        RefreshToken = string.Empty;
        Result = true;
    }

    private void Break()
    {
        connectionProvider.Reset();
        LoginInProgress = false;
    }

    internal void OnClose(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (LoginInProgress)
        {
            connectionProvider.Reset();
        }
    }
}
