/*
 * Hosts an embedded web browser that shows a project's history page and keeps that page in step
 * with the current document, compare settings and connection state. The constructor creates the
 * browser through the host's web-app module, hooks its location, loading and script-message
 * events, and starts in the loading state. ApplySettings and OnConnectionChanged decide when a new
 * navigation is needed and run it through NavigateToProjectHistoryCommand. Each navigation builds
 * the query string, resets the browser cookies to a single session cookie and then queues the
 * navigation. Page script can ask for local change data, which is fetched on the application
 * dispatcher and returned as a callback.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using ProjectHistory.Connection;
using DXP;
using ProjectHistory.Utility;

namespace ProjectHistory;

public class BrowserViewModel : NotifyPropertyChangedBase, IDisposable
{
    private const string SessionCookie = "ALU_SID_1";
    /// <summary>
    /// Created on first read of ProjectServerConnection, so the connection lookup for the vault is
    /// deferred until the view asks for it.
    /// </summary>
    private readonly Lazy<WorkspaceConnectionViewModel> connectionViewModelLazy;
    private readonly X2Interactor interactor;
    /// <summary>
    /// Taken from the interactor once in the constructor and later sent with every local-changes
    /// request, even if the active document changes afterwards.
    /// </summary>
    private string activeDocumentFullPath;
    private string compareMode;
    private string compareType;
    private string documentPath;
    private bool isLoading;

    public BrowserViewModel(ProjectInfo projectInfo, string documentPath, string compareMode,
        string compareType, X2Interactor interactor)
    {
        this.ProjectInfo = projectInfo;
        this.documentPath = documentPath;
        this.compareMode = compareMode;
        this.compareType = compareType;
        this.interactor = interactor;
        this.activeDocumentFullPath = interactor.ActiveDocumentFullPath;

        this.connectionViewModelLazy =
            new Lazy<WorkspaceConnectionViewModel>(() =>
                WorkspaceConnectionViewModel.ForServerIfAvailable(projectInfo.VaultGuid));

        this.NavigateToProjectHistoryCommand = new SimpleCommand(this.NavigateToProjectHistoryCommandExecute);

        var options = new TBrowserOptions(TBrowserOptionsValues.bBrowserAcceleratorKeys);
        var module = IClientHelper.GetServerModuleByName(GlobalVars.Client, "WebAppHost") as IWebAppHostModule;
        // Browser stays null when the host has no "WebAppHost" module, and in that case the event
        // hooks below are skipped.
        this.Browser = (IHTMLViewExternalForm)(module == null
            ? null
            : IWebAppHostModuleHelper.CreateSimpleBrowserForm(module, null, options));
        var withEvents = (IHTMLViewWithEvents)this.Browser;
        withEvents?.SetOnLocationChange(new HTMLViewLocationChangeEvent(this.OnLocationChanged));
        withEvents?.SetOnLoadingStateChanged(new HTMLViewLoadingStateChangedEvent(this.OnLoadingStateChanged));
        withEvents?.SetOnJavascriptMessageReceived(
            new HTMLViewJavascriptMessageReceivedEvent(this.OnJavascriptMessageReceived));

        // Starts true and is cleared only when the browser reports a finished load.
        this.IsLoading = true;
    }

    public ProjectInfo ProjectInfo { get; private set; }

    public ICommand NavigateToProjectHistoryCommand { get; }

    public IHTMLViewExternalForm Browser { get; }

    public bool IsLoading
    {
        get => this.isLoading;
        private set => this.Set(ref this.isLoading, value);
    }

    public bool IsConnected => this.ProjectInfo.IsConnected;

    public bool IsLoggedIn => this.interactor.IsLoggedIn;

    public WorkspaceConnectionViewModel ProjectServerConnection => this.connectionViewModelLazy.Value;

    /// <summary>
    /// Each setting is compared case-insensitively and is skipped when both the old and new values
    /// are null or empty, so null and "" are treated as equal. Any real change, or forceRefresh,
    /// leads to a single navigation after all three checks. Because navigation clears compareMode,
    /// passing the same compareMode again counts as a change and navigates again.
    /// </summary>
    public void ApplySettings(string documentPath, string compareMode, string compareType, bool forceRefresh)
    {
        bool needRefresh = forceRefresh;

        if (!string.IsNullOrEmpty(this.documentPath) || !string.IsNullOrEmpty(documentPath))
        {
            if (!string.Equals(this.documentPath, documentPath, StringComparison.OrdinalIgnoreCase))
            {
                this.documentPath = documentPath;
                needRefresh = true;
            }
        }

        if (!string.IsNullOrEmpty(this.compareMode) || !string.IsNullOrEmpty(compareMode))
        {
            if (!string.Equals(this.compareMode, compareMode, StringComparison.OrdinalIgnoreCase))
            {
                this.compareMode = compareMode;
                needRefresh = true;
            }
        }

        if (!string.IsNullOrEmpty(this.compareType) || !string.IsNullOrEmpty(compareType))
        {
            if (!string.Equals(this.compareType, compareType, StringComparison.OrdinalIgnoreCase))
            {
                this.compareType = compareType;
                needRefresh = true;
            }
        }

        if (needRefresh)
        {
            this.NavigateToProjectHistoryCommand.Execute(null);
        }
    }

    /// <summary>
    /// Keeps the old connected flag before ProjectInfo is replaced, so navigation happens only on a
    /// change from disconnected to connected. The property notifications are raised even when the
    /// lookup fails.
    /// </summary>
    public void OnConnectionChanged()
    {
        var isConnected = this.ProjectInfo.IsConnected;
        var info = this.interactor.GetProjectInfoByPath(this.ProjectInfo.Path);
        if (info != null)
        {
            this.ProjectInfo = info;
            if (this.ProjectInfo.IsConnected && !isConnected)
                this.NavigateToProjectHistoryCommand.Execute(null);
        }
        else
        {
            Logger.Warn($"Can't update ProjectInfo for '{this.ProjectInfo.Path}'");
        }

        this.OnPropertyChanged(nameof(this.IsLoggedIn));
        this.OnPropertyChanged(nameof(this.IsConnected));
        this.OnPropertyChanged(nameof(this.ProjectServerConnection));
    }

    private ICookieSetter CookieSetter => (ICookieSetter)this.Browser;

    private void NavigateToProjectHistoryCommandExecute()
    {
        // Parameters are appended with "&", so this URL must already carry a query string. With no
        // URL or no browser there is no navigation and IsLoading is left as it is.
        var urlString = this.ProjectInfo.ProjectHistoryUrl;
        if (string.IsNullOrEmpty(urlString) || this.Browser == null)
            return;
        if (!string.IsNullOrEmpty(this.documentPath))
        {
            urlString += "&filePath=" + Uri.EscapeDataString(this.documentPath);
        }

        if (this.ProjectInfo.CanShowLocalChanges)
            urlString += "&localChanges=true";

        // compareMode is used once and then cleared, so later navigations leave it out unless it
        // is set again.
        if (!string.IsNullOrEmpty(this.compareMode))
        {
            urlString += "&compareMode=" + this.compareMode;
            this.compareMode = null;
        }

        Logger.Info($"Navigating to '{urlString}...'");
        this.IsLoading = true;
        // A Unix time one day ahead, in seconds: if the current time is T seconds after the epoch,
        // the value is T + 86400. It is passed as the last SetCookie argument.
        var unixTimestamp = (long) (DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))
                                   .Add(TimeSpan.FromDays(1)))
                               .TotalSeconds;
        // Path, query and fragment are cleared so that the cookie is set for the page's scheme,
        // host and port only.
        var url = new UriBuilder(urlString) {Path = string.Empty, Query = string.Empty, Fragment = string.Empty};
        // Existing cookies are cleared first, so the session cookie below is the only one set
        // before navigation.
        this.CookieSetter.ClearCookies();
        this.CookieSetter.SetCookie(url.Uri.AbsoluteUri, SessionCookie, this.interactor.GetSessionId(), false,
                                  false, true, unixTimestamp);
        // Queued at Loaded priority on the current thread's dispatcher, so the cookie calls above
        // run before the navigation starts.
        Dispatcher.CurrentDispatcher.InvokeAsync(() => { this.Browser.NavigateTo(urlString); },
            DispatcherPriority.Loaded);
    }

    private void OnLocationChanged(string argNewLocation)
    {
        Logger.Debug($"Page '{this.ProjectInfo.ProjectHistoryUrl}' location changed to '{argNewLocation}'");
    }

    private void OnLoadingStateChanged(bool isLoadingState)
    {
        Logger.Debug(
            $"Page '{this.ProjectInfo.ProjectHistoryUrl}' {(isLoadingState ? "is loading" : "loaded")}");
        if (!isLoadingState)
            this.IsLoading = false;
    }

    /// <summary>
    /// Only the "GetLocalChangesData" type, matched case-insensitively, gets a reply. Any other
    /// type returns action 0 and empty name and data.
    /// </summary>
    private void OnJavascriptMessageReceived(string type, out TJavascriptAction action, out string name, out string data)
    {
        action = 0;
        name = string.Empty;
        data = string.Empty;

        if (string.IsNullOrEmpty(type) || !type.Equals("GetLocalChangesData", StringComparison.OrdinalIgnoreCase))
            return;

        action = TJavascriptAction.ja_CALLBACK;
        name = "Callback";

        string localChanges = string.Empty;
        // Runs synchronously on the application's UI dispatcher, so this handler waits until the
        // interactor returns the data.
        Application.Current.Dispatcher.Invoke(() => localChanges = this.interactor.GetProjectLocalChangesInfo(this.ProjectInfo.ManagedProjectGuid, this.activeDocumentFullPath, this.compareType));
        data = localChanges;
    }

    #region IDisposable Support

    /// <summary>
    /// Releases the browser only when it implements IDisposable; the lazy connection view model is
    /// not touched.
    /// </summary>
    public void Dispose()
    {
        (this.Browser as IDisposable)?.Dispose();
    }

    #endregion IDisposable Support
}
