using RT_ClientServerInterface;
using RT_WebAppHost;
using DXP;

namespace Melnotro.Designer.Engagement
{
    /// <summary>
    /// The browser's start: a browser form made by the host's WebAppHost server (with the offline
    /// page, when there is one), in the current UI theme, showing the start page, signed in when
    /// the portal has a session.
    /// </summary>
    internal partial class Browser
    {
        private const string WebAppHostModuleName = "WebAppHost";

        public Browser(Uri startPage)
        {
            this.startPage = startPage;
            themeID = DxpThemeManager.ThemeManager?.CurrentUITheme()?.GetHRID();
            portal = GlobalVars.Client.GetDXPPortal();

            var webAppHost = GlobalVars.Client.GetServerModuleByName(WebAppHostModuleName) as IWebAppHostModule;
            Form = webAppHost?.CreateSimpleBrowserForm(GetInitialParameters(), new TBrowserOptions())
                ?? throw new InvalidOperationException("No browser form: the WebAppHost server is not running.");
            html = (IHTMLViewExternalForm)Form;
            navigator = (INavigatorView)Form;
            OpenStartPage();
        }
    }
}
