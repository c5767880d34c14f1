/*
 * Hosts a web dashboard for the current vault inside a browser form supplied by the WebAppHost
 * server module. Show first validates the vault session asynchronously; the validation callback
 * clears isLoaded and rebuilds the browser. NavigateToDashBoard then blanks the page, derives the
 * dashboard URL from the vault's service URL, sets a session cookie and navigates. Browser events
 * set InfoText, which in turn decides whether the web view or the message is shown. Init only
 * records the vault, and RefreshView expires the cookie before re-running Show for the last vault.
 */
namespace VaultExplorer.Wpf.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using VaultExplorer.Classes.SDK;
    using VaultExplorer.Common.Entities.SDK;
    using VaultExplorer.Common.Enums;
    using VaultExplorer.Common.EventArguments;
    using VaultExplorer.Common.Interfaces;
    using VaultExplorer.Common.Interfaces.UI;
    using VaultExplorer.Common.Managers;
    using VaultExplorer.Common.Utils;
    using VaultExplorer.Common.Wpf.ViewModels;
    using VaultExplorer.Wpf.Properties;

    public class LibraryHealthViewModel : Melnotro.Controls.Wpf.NotifyPropertyChangedBase, ILibraryHealth, IView, IViewWithHeaderPanel, IFolderDetailsHeaderViewOwner
    {
        /// <summary>
        /// Cookie that carries the vault session handle to the dashboard site.
        /// </summary>
        private const string CookieName = "ALU_SID_1";
        /// <summary>
        /// Filled with the service URL after its trailing vault/ segment has been removed.
        /// </summary>
        private const string UrlTemplate = "{0}components/dashboard-partial";
        private const string UrlVaultSuffix = "vault/";

        private Rt_EDMS.IEDMS_Vault lastUsedVault;
        private bool isLoaded;
        private string lastNavigatedUrl;
        private bool showWebView;
        private string infoText;

        public object ViewContent { get; set; }

        /// <summary>
        /// Replaced on every RecreateBrowserControl call, and null when the WebAppHost module is
        /// not found; the three casting properties below read it.
        /// </summary>
        public RT_ClientServerInterface.IExternalForm BrowserControl { get; private set; }

        public static string LibraryHealthFolderId => VirtualFolders.LibraryHealth.ToString();

        public static string LibraryHealthFolderDisplayName => "Library Health";

        IView IViewWithHeaderPanel.HeaderView => HeaderModel;

        public FolderDetailsHeaderViewModel HeaderModel { get; } = new FolderDetailsHeaderViewModel();

        IFolderDetailsHeaderView IFolderDetailsHeaderViewOwner.HeaderView => this.HeaderModel;

        private DXP.IHTMLViewExternalForm HtmlViewer => (DXP.IHTMLViewExternalForm)BrowserControl;

        private DXP.ICookieSetter Cookie => (DXP.ICookieSetter)BrowserControl;

        private DXP.IHTMLViewWithEvents BrowserViewWithEvents => (DXP.IHTMLViewWithEvents)BrowserControl;

        public bool ShowWebView
        {
            get
            {
                return showWebView;
            }

            set
            {
                Set(ref showWebView, value);
            }
        }

        public string InfoText
        {
            get
            {
                return infoText;
            }

            set
            {
                // A null or empty message means the page is usable, so the web view is shown only
                // then.
                if (Set(ref infoText, value))
                {
                    ShowWebView = string.IsNullOrEmpty(infoText);
                }
            }
        }

        /// <summary>
        /// Raised after every rebuild, with the new browser form, possibly null, as sender.
        /// </summary>
        public event EventHandler BrowserReInitialized;

        private readonly char[] urlSplitters = new char[] { '/' };

        public LibraryHealthViewModel()
        {
            RecreateBrowserControl();
        }

        /// <summary>
        /// Handlers are attached through null-conditional casts, so a missing module leaves the
        /// form null without handlers but still raises BrowserReInitialized.
        /// </summary>
        public void RecreateBrowserControl()
        {
            var serverModule = DXP.IClientHelper.GetServerModuleByName(DXP.GlobalVars.Client, "WebAppHost") as DXP.IWebAppHostModule;
            BrowserControl = serverModule == null ? null : DXP.IWebAppHostModuleHelper.CreateSimpleBrowserForm(serverModule, null, new RT_WebAppHost.TBrowserOptions(RT_WebAppHost.TBrowserOptionsValues.tbPlainComponent));
            BrowserViewWithEvents?.SetOnLoadingStateChanged(new HTMLViewLoadingStateChangedEvent(OnBrowserLoadingStateChanged));
            BrowserViewWithEvents?.SetOnResourceResponse(new HTMLViewSetOnResourceResponseEvent(OnBrowserResourceResponse));
            BrowserReInitialized?.Invoke(BrowserControl, EventArgs.Empty);
        }

        public void Init(Rt_EDMS.IEDMS_Vault vault)
        {
            this.lastUsedVault = vault;
        }

        /// <summary>
        /// Because this is async void, callers cannot await it; exceptions are caught here and only
        /// logged.
        /// </summary>
        public async void Show(Rt_EDMS.IEDMS_Vault vault)
        {
            try
            {
                await ValidateSession(vault);

                // ChangeVault runs first and records a new vault. Because the validation callback
                // has just cleared isLoaded, the dashboard reloads each time validation completes.
                if (ChangeVault(vault) || !isLoaded)
                {
                    NavigateToDashBoard(vault);
                    isLoaded = true;
                }
            }
            catch (Exception e)
            {
                Logger.Debug(e, null);
            }
        }

        private void NavigateToDashBoard(Rt_EDMS.IEDMS_Vault vault)
        {
            InfoText = Resources.Text_Loading;
            // The blank page and DoEvents let the old dashboard clear and the loading text render
            // before the real navigation starts.
            HtmlViewer.NavigateTo("about:blank");
            Melnotro.Controls.Wpf.ApplicationEvents.DoEvents();

            // Example: a service URL ending in base/vault/ becomes base/, so the target is
            // base/components/dashboard-partial.
            var vaultServiceUrl = RemoveVaultSuffix(vault.GetServiceURL());

            var browserUrl = string.Format(UrlTemplate, vaultServiceUrl);

            lastNavigatedUrl = browserUrl;
            // The cookie is set before NavigateTo so the first request already carries the
            // session.
            SetCookieGeko(browserUrl);
            HtmlViewer.NavigateTo(browserUrl);
        }

        private async Task ValidateSession(Rt_EDMS.IEDMS_Vault vault)
        {
            await ExecuteVaultAsyncOperation(vault.ValidateVaultSession, vault, () => { });
        }

        /// <summary>
        /// Invokes the vault operation with the async-comms flag and a callback, then polls on a
        /// worker thread until the callback fires. The callback unsubscribes itself, runs
        /// postExecuteAction, clears isLoaded and rebuilds the browser before setting the finished
        /// flag. All of that is therefore done when the returned task completes.
        /// </summary>
        private async Task ExecuteVaultAsyncOperation(Func<TEDMS_VaultFlagSet, Rt_EDMS.IEDM_AsyncCallback, Rt_EDMS.IEDM_AsyncContext, Rt_EDMS.IEDM_AsyncResult> function, Rt_EDMS.IEDMS_Vault vault, Action postExecuteAction)
        {
            var callback = new AsyncCallbackDXP();
            var executeIsFinished = false;

            void CallbackOnOnRecieveResult(object sender, AsyncCallbackEventArgs e)
            {
                callback.OnRecieveResult -= CallbackOnOnRecieveResult;
                postExecuteAction();
                isLoaded = false;
                RecreateBrowserControl();
                executeIsFinished = true;
            }

            callback.OnRecieveResult += CallbackOnOnRecieveResult;

            var result = function.Invoke(new TEDMS_VaultFlagSet(new[] { Rt_EDMS.TEDMS_VaultFlag.eVF_AsyncComms, default(Rt_EDMS.TEDMS_VaultFlag) }), callback, DXP.IEDMS_VaultHelper.CreateAsyncContext(vault));

            await Task.Run(() =>
            {
                while (!executeIsFinished)
                {
                    System.Threading.Thread.Sleep(1);
                }
            });
        }

        /// <summary>
        /// With updateSettings, the session cookie for the last URL is rewritten with expiry 0;
        /// otherwise only isLoaded is cleared.
        /// </summary>
        public void ResetCachedData(bool updateSettings = false)
        {
            isLoaded = false;

            if (updateSettings && !string.IsNullOrEmpty(lastNavigatedUrl))
            {
                SetCookieGeko(lastNavigatedUrl, true);
            }
        }

        public void RefreshView()
        {
            ResetCachedData(true);
            if (this.lastUsedVault != null)
            {
                Show(lastUsedVault);
            }
        }

        /// <summary>
        /// Returns true and stores the vault when none was recorded or the vault GUIDs differ,
        /// compared invariantly and case-insensitively; a null vault never counts as a change.
        /// </summary>
        private bool ChangeVault(Rt_EDMS.IEDMS_Vault vault)
        {
            if (vault == null)
            {
                return false;
            }

            if (lastUsedVault == null || !string.Equals(lastUsedVault.GetVaultGUID(), vault.GetVaultGUID(), StringComparison.InvariantCultureIgnoreCase))
            {
                lastUsedVault = vault;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The suffix test is case-sensitive, so a trailing Vault/ is left in place.
        /// </summary>
        private string RemoveVaultSuffix(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            if (s.EndsWith(UrlVaultSuffix))
            {
                return s.Substring(0, s.Length - UrlVaultSuffix.Length);
            }

            return s;
        }

        /// <summary>
        /// Scopes the cookie to scheme, host and port only. Nothing is set when the vault has no
        /// session handle, and a refused cookie throws ApplicationException.
        /// </summary>
        private void SetCookieGeko(string url, bool setExpired = false)
        {
            // Без уточняющих деталей, типа пути на сервере и т.д., куку при заходе с REST API не отдает
            var uriBuilder = new UriBuilder(url)
            {
                Path = string.Empty,
                Query = string.Empty,
                Fragment = string.Empty
            };

            // время кук в секундах
            var epochTime = DateTime.UtcNow - new DateTime(1970, 1, 1);
            // Expiry is in Unix seconds one day ahead, or 0 when setExpired asks the cookie to
            // lapse.
            var expireTime = setExpired ? 0 : (long)epochTime.Add(TimeSpan.FromDays(1)).TotalSeconds;

            if (!string.IsNullOrEmpty(lastUsedVault.GetSessionHandle()))
            {
                // Existing cookies are cleared before the session cookie is written.
                Cookie.ClearCookies();
                if (!Cookie.SetCookie(uriBuilder.Uri.AbsoluteUri, CookieName, lastUsedVault.GetSessionHandle(), false, false, false, expireTime))
                {
                    throw new ApplicationException($"Can't set auth cookie for {uriBuilder.Uri.AbsoluteUri}.");
                }
            }
        }

        /// <summary>
        /// Any status other than 200 replaces the page with the error text; a 200 clears the
        /// message and reveals the web view.
        /// </summary>
        private void OnBrowserResourceResponse(int responseCode)
        {
            if (responseCode != 200)
            {
                InfoText = Resources.Test_UnknownError;
                return;
            }

            InfoText = string.Empty;
        }

        /// <summary>
        /// Only the finished state clears the message; a change back to loading leaves InfoText as
        /// it is.
        /// </summary>
        private void OnBrowserLoadingStateChanged(bool isLoadedState)
        {
            if (isLoadedState)
            {
                InfoText = string.Empty;
            }
        }
    }
}
