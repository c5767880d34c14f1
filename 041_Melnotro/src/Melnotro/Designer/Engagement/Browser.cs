/*
 * Drives the embedded web view of the engagement page. It resolves login, logout and start
 * addresses relative to the start page, adds the lower-cased theme to every address it navigates
 * to, and can pass the current address to an external process. It also looks for an offline HTML
 * template, preferring a theme-specific copy, and encodes that path as a parameter string.
 */
using RT_ClientServerInterface;
using DXP;
using System.IO;

namespace Melnotro.Designer.Engagement
{
    internal partial class Browser
    {
        const string OfflineTemplateFilename = "index.html";

        private readonly Uri startPage;
        private readonly string themeID;
        private readonly INavigatorView navigator;
        private readonly IHTMLViewExternalForm html;
        private readonly IDXPPortal portal;

        public IExternalForm Form { get; }

        public string Address => navigator.GetAddress();

        public void OpenExternal()
        {
            Melnotro.Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(Address);
        }

        public void LogIn()
        {
            var session = portal.PortalSessionHandle();
            // With no portal session there is nothing to log in with, so the view is left as it
            // is.
            if (session is null)
            {
                return;
            }
            LogIn(session);
        }

        public void LogOut()
        {
            var address = new Uri(startPage, $"logout");
            Navigate(address);
        }

        public void Close()
        {
            navigator.Close();
        }

        private string? GetInitialParameters()
        {
            string? basePath = DXP.GlobalVars.ClientApi?.SpecialFolder_MelnotroSystem();
            string offlinePath = Path.Combine(basePath, "NavPages", EngagementConsts.Engagement, "Offline");
            // Returning null here and below means no offline template parameter is supplied.
            if (!Directory.Exists(offlinePath))
            {
                return null;
            }
            string offlineFilename = Path.Combine(offlinePath, themeID, OfflineTemplateFilename);
            if (!File.Exists(offlineFilename))
            {
                // Falls back to the theme-neutral template when the current theme has no copy of
                // its own.
                offlineFilename = Path.Combine(offlinePath, OfflineTemplateFilename);
                if (!File.Exists(offlineFilename))
                {
                    return null;
                }
            }
            var parameters = new DXP.ParameterList();
            parameters.AddParameter("InternetOfflineTemplate", DXP.Parameter.EncodeValue(offlineFilename));
            return parameters.ToString();
        }

        private void LogIn(string session)
        {
            // The session handle goes into the query, and Navigate then adds the theme parameter
            // after it.
            string file = $"login?sessionId={session}";
            var address = new Uri(startPage, file);
            Navigate(address);
        }

        private void OpenStartPage()
        {
            var session = portal.PortalSessionHandle();
            if (session != null)
            {
                LogIn(session);
            }
            else
            {
                Navigate(startPage);
            }
        }

        private void Navigate(Uri address)
        {
            html.NavigateTo(AddThemeParam(address).ToString());
        }
        private Uri AddThemeParam(Uri uri)
        {
            if (string.IsNullOrEmpty(themeID))
            {
                return uri;
            }
            // webpages theme IDs are lower case.
            string theme = $"theme={themeID.ToLower()}";
            var builder = new UriBuilder(uri);
            if (string.IsNullOrEmpty(builder.Query))
            {
                builder.Query = theme;
            }
            else
            {
                // The Query getter includes the leading '?', which is trimmed so the rebuilt query
                // does not start with a doubled '?'.
                builder.Query = builder.Query.TrimStart('?') + "&" + theme;
            }
            return builder.Uri;
        }   
    }
}
