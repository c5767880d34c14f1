/*
 * Server module that backs the engagement page. Its constructor registers system, portal and view
 * notification handlers, reads an optional website address from product info, stops the page kind
 * from being restored, and, when online activity is allowed, resolves the website on a background
 * task. Commands and notifications then act on the Browser of the first open document: opening the
 * page, logging in or out, or launching the address externally. At startup the page opens once the
 * website resolves, and a document can only be built while a website exists.
 */
using System.Text;
using RT_ClientServerInterface;
using DXP;
using RT_NetworkActivityMonitor;
using RT_NetworkActivityMonitor.Common;
using Rt_EDMS;
using Rt_Portal;

namespace Melnotro.Designer.Engagement
{
    internal class EngagementModule : DXP.ServerModule
    {
        private const string WebsiteName = "EngagementPage";
        private const string UserFirstTimeVisitOfWorkspacesSectionName = "UserFirstTimeVisitOfWorkspaces";
        private readonly IClient client;
        /// <summary>
        /// Null when network activity is disallowed, in which case WebsiteAsync yields an already
        /// completed null result.
        /// </summary>
        private readonly Task<Uri>? websiteTask;
        private string? webstr;
        /// <summary>
        /// Filled in by GetWebsite on the background task; CanOpenPage reads this field directly
        /// without waiting.
        /// </summary>
        private Uri? website;

        /// <summary>
        /// Blocks the caller until the background lookup finishes; EngagementDocument uses this and
        /// refuses to build when it is null.
        /// </summary>
        public Uri? Website => Melnotro.Dxp.Classes.AsyncHelper.RunSync(() => WebsiteAsync);

        public Task<Uri?> WebsiteAsync
        {
            get
            {
                return websiteTask ?? Task.FromResult<Uri?>(null);
            }
        }

        public EngagementModule(IClient client)
            : base("Engagement")
        {
            this.client = client;
            DXP.SystemNotificationHandler systemHandler = new DXP.SystemNotificationHandler(OnSystemNotification);
            client.RegisterNotificationHandler(systemHandler);
            DXP.PortalNotificationHandler portalHandler = new DXP.PortalNotificationHandler(OnPortalNotification);
            client.RegisterNotificationHandler(portalHandler);
            DXP.ViewNotificationHandler viewHandler = new DXP.ViewNotificationHandler(OnViewNotification);
            client.RegisterNotificationHandler(viewHandler);
            // Pre-fills webstr from the product's URLs section; the result is discarded because
            // GetWebsite falls back to the portal when webstr stays empty.
            _ = client.ProductInfo()?.TryGetValue("URLs", WebsiteName, out webstr);
            MakeDocumentKindNotRestorable();

            if (NetworkActivityAllowed())
            {
                this.websiteTask = Task.Run(() => GetWebsite());
            }
        }

        /// <summary>
        /// Returns null instead of throwing, for example when the website is unavailable and the
        /// document constructor throws.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
        {
            try
            {
                return new EngagementDocument(this, argKind, argFileName);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                return null;
            }
        }

        protected override void InitializeCommands()
        {
            DXP.CommandLauncher launcher = (DXP.CommandLauncher)CommandLauncher;
            launcher.RegisterCommand("OpenEngagementPage", OpenPage, CanOpenPage);
            launcher.RegisterCommand("OpenBrowser_URL", OpenBrowser);
            launcher.RegisterCommand("Login_URL", Login);
        }

        private void CanOpenPage(IServerDocumentView context,
            StringBuilder parameters,
            ref bool enabled, ref bool @checked, ref bool visible,
            StringBuilder caption, StringBuilder imageFile)
        {
            // Only visibility is set; the command stays hidden until GetWebsite has stored a
            // parsed address.
            visible = website != null;
        }

        private void OpenPage(IServerDocumentView argContext, StringBuilder argParameters)
        {
            OpenPage();
        }

        private void OpenPage()
        {
            // An existing page at index 0 is brought forward; otherwise the open-object command
            // with Kind=Engagement is run.
            IServerDocument document = GetDocuments(0);
            if (document is not null)
            {
                client.ShowDocument(document);
            }
            else
            {
                DXP.Utils.RunCommand(EngagementConsts.OpenCommandID, EngagementConsts.OpenCommandParams, null);
            }
        }

        private void OnSystemNotification(ISystemNotification notification)
        {

            // Exceptions are logged here rather than passed back to the client's notification
            // dispatch.
            try
            {
                if (notification.GetCode() == 24)
                {
                    HandleSeverConnected();
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

        }

        private void OnPortalNotification(IPortalNotification notification)
        {

            try
            {
                // Code 0 leads to a browser login and code 1 to a logout; other codes are ignored.
                switch (notification.GetCode())
                {
                    case 0:
                        HandleLogIn();
                        break;
                    case 1:
                        HandleLogOut();
                        break;
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

        }

        private void OnViewNotification(IViewNotification notification)
        {
            try
            {
                // Code 6 starts the asynchronous startup check, which is not awaited here.
                if (notification.GetCode() == 6)
                {
                    HandleStartupAsync();
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

        }

        private void OpenBrowser(IServerDocumentView argContext, StringBuilder argParameters)
        {
            if (TryGetBrowser(out Browser browser))
            {
                browser.OpenExternal();
            }
        }

        private void Login(IServerDocumentView argContext, StringBuilder argParameters)
        {
            client.GetDXPPortal().Login(false);
        }

        private void HandleLogIn()
        {
            if (TryGetBrowser(out Browser browser))
            {
                browser.LogIn();
            }
        }

        private void HandleLogOut()
        {

            if (TryGetBrowser(out Browser browser))
            {
                browser.LogOut();
            }

        }

        /// <summary>
        /// Each guard below returns silently: in test mode, without a server manager, enterprise
        /// vault, workspace vault, portal or user GUID, or when the user is not on a first visit.
        /// </summary>
        private void HandleSeverConnected()
        {
            if (client?.InTestMode() ?? false)
            {
                return;
            }
            IEDMS_DXPServerManager? serverManager = DXP.Edms.GetDxpServerManager();
            if (serverManager is null)
            {
                return;
            }
            IEDMS_Vault? vault = serverManager.GetEnterpriseVault();
            if (vault is null)
            {
                return;
            }
            IEDMS_AFSManager? architectManager = DXP.Edms.GetAfsManager();
            if (architectManager?.IsWorkspace(vault) != true)
            {
                return;
            }
            IPortal? portal = DXP.GlobalVars.Portal;
            if (portal is null)
            {
                return;
            }
            IPortalOperator? @operator = portal.CurrentOperator();
            string? userGuid = @operator?.GetUserGUID();
            if (string.IsNullOrEmpty(userGuid))
            {
                return;
            }
            if (!IsUserFirstTimeVisitOfWorkspaces(userGuid))
            {
                return;
            }
            string? vaultUrl = vault.GetHostName();
            // Adds the session handle to the vault host name when the portal returns one,
            // otherwise keeps the bare host name.
            vaultUrl = portal.CombineUrlWithSessionHandle(vaultUrl) ?? vaultUrl;
            DXP.Utils.DXPNavigateInNewWindow(vaultUrl);
        }

        private bool IsUserFirstTimeVisitOfWorkspaces(string userGUID)
        {
            return false;
        }

        /// <summary>
        /// This method is async void, so every failure, including those after the await, must be
        /// caught here or it would escape to the synchronization context.
        /// </summary>
        private async void HandleStartupAsync()
        {

            try
            {
                if (client.InTestMode())
                {
                    return;
                }
                // Nothing opens unless the client preference for opening tasks when nothing is
                // open is set.
                if (!client.GetClientAPI().GetPrefOpenTasksIfNothingOpen())
                {
                    return;
                }
                // Waits for the background website lookup, then checks IsQuitting again because
                // the client may have begun closing during the wait.
                if (await WebsiteAsync != null && !client.IsQuitting())
                {
                    OpenPage();
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

        }

        private bool TryGetBrowser(out Browser browser)
        {
            IServerDocument document = GetDocuments(0);
            if (document is null)
            {
                browser = null;
                return false;
            }
            // The cast relies on this module's documents being EngagementDocument, the only type
            // NewDocumentInstance creates.
            var engagementDocument = (EngagementDocument)document;
            browser = engagementDocument.Browser;
            return true;
        }

        /// <summary>
        /// Returns the cached address when set; otherwise takes webstr, or the portal's global
        /// service URL for EngagementPage when webstr is empty, and parses it. A malformed string
        /// such as "not a url" throws UriFormatException, which is swallowed, so the result stays
        /// null.
        /// </summary>
        private Uri? GetWebsite()
        {

            if (website != null)
            {
                return website;
            }

            if (string.IsNullOrEmpty(webstr))
            {
                webstr = DXP.GlobalVars.Portal.GetPRT_GlobalServiceUrl(WebsiteName);
            }
            if (!string.IsNullOrEmpty(webstr))
            {
                try
                {
                    website = new Uri(webstr);
                }
                catch (UriFormatException)
                {
                }
            }
            return website;
        }

        public override void DestroyDocumentImpl(IServerDocument argDocument)
        {
            // The finally block runs the base destruction even on an early return or when Close
            // throws.
            try
            {
                if (argDocument is not EngagementDocument engagementDocument)
                {
                    return;
                }
                Browser browser = engagementDocument.Browser;
                if (browser is null)
                {
                    return;
                }
                browser.Close();
            }
            finally
            {
                base.DestroyDocumentImpl(argDocument);
            }
        }

        // When user opens a sitemap workspace the document with Kind "Engagement" is opened.
        // Thus to avoid opening two "Engagement" documents for authorized user the following code is used.
        private void MakeDocumentKindNotRestorable()
        {
            IClientAPI_Interface clientApi = client.GetClientAPI();
            if (clientApi is null)
            {
                return;
            }
            // A case-insensitive scan, so the kind is not added twice.
            for (int i = clientApi.GetPrefNoRestoreKindCount(), j = 0; j < i; j++)
            {
                if (string.Equals(clientApi.GetPrefNoRestoreKind(j), "Engagement", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }
            clientApi.SetPrefNoRestoreKindAdd("Engagement");
        }

        private bool NetworkActivityAllowed()
        {
            // No monitor means no restriction, so the lookup proceeds; stayQuiet is passed as true
            // to the preference check.
            INetworkActivityMonitor? monitor = client?.GetClientAPI()?.GetNetworkActivityMonitor();
            if (monitor is null)
            {
                return true;
            }
            return monitor.AllowedInPreferences(TAllowedNetworkArea.ATAN_Online, stayQuiet: true);
        }

    }
}
