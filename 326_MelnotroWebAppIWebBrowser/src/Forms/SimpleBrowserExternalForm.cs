/*
 * Hosts an HTML view that external callers drive through COM-marshalled interfaces for cookies,
 * element attributes, localhost URL handling and location-change callbacks. Session handling
 * depends on webUILoginMode, which is fixed at construction from product info. When it is set, the
 * session ID is written to a cookie at startup and read back on each non-blank location change.
 * Otherwise the session ID is read from cookies for the last navigated URL when the underlying
 * form is disposed.
 */
using Melnotro.Dxp.Classes;
using Melnotro.WebAppIWebBrowser.Infrastructure.Notifications;
using Melnotro.WebAppIWebBrowser.WebBrowserHandlers;
using DXP;
using RT_ClientServerInterface;
using RT_WebAppHost;
using rt_basic;
using System;
using System.Linq;
using System.Web;
using System.Runtime.InteropServices;
using System.Threading;

namespace Melnotro.WebAppIWebBrowser.Forms
{
    public class SimpleBrowserExternalForm : HTMLViewExternalForm, ICookieSetter, IWebBrowser, IHTMLViewWithEvents, IHTTPLocalhostListener
    {
        #region **************************** Fields ***********************************************

        IWebSessionManager webSessionManager;
        TBrowserOptions browserOptions;
        IWebCookieManager cookieManager;
        string startUrl;
        TOnHandleLocalhostURLMethod onHandleLocalhostURL;
        /// <summary>
        /// Splits a query such as "?a=1&amp;b=2" into its parameters for CheckUpdateRequired.
        /// </summary>
        readonly char[] uriQueryParametersSeparator = { '?', '&' };
        /// <summary>
        /// Set once at construction; decides whether session IDs move through cookies during
        /// navigation or only at disposal.
        /// </summary>
        bool webUILoginMode;
        IHTMLViewLocationChangeEvent locationChange;

        #endregion

        #region **************************** Constructors *****************************************

        /// <summary>
        /// The base form suppresses script errors only when the options contain
        /// SuppressScriptErrors, and a null session manager turns off all session handling below.
        /// </summary>
        public SimpleBrowserExternalForm(IClient client, IWebSessionManager webSessionManager,
                           IWebCookieManager cookieManager, TBrowserOptions browserOptions) : base(browserOptions.ContainsValue(TBrowserOptionsValues.SuppressScriptErrors))
        {
            IProductInfo info = client.ProductInfo();
            webUILoginMode = info.SupportsUIFeature("LoginViaWebUI", false);

            this.webSessionManager = webSessionManager;
            this.browserOptions = browserOptions;
            this.cookieManager = cookieManager;

            if (webSessionManager != null && webUILoginMode)
            {
                webSessionManager.SetSessionID_ToCookie();
            }
            // Listening for disposal of the underlying form lets OnBaseFormDisposed capture the
            // session ID at teardown.
            Frm.Disposed += OnBaseFormDisposed;
        }

        #endregion

        #region **************************** Exposed methods  **************************************

        public void SetCookies([In, MarshalAs(UnmanagedType.BStr)] string url,
                               [In, MarshalAs(UnmanagedType.BStr)] string cookies)
        {
            Uri uri;
            if (String.IsNullOrEmpty(cookies) || !Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
            {
                return;
            }

            // Expiry is Unix seconds one day ahead: at 1,000,000 seconds after 1970 UTC it is
            // 1,086,400.
            var epoch = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1));
            long expiry = (long)epoch.Add(TimeSpan.FromDays(1)).TotalSeconds;

            var cookiesArray = cookies.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (var cookie in cookiesArray)
            {
                // Splitting at the first '=' only keeps '=' inside values, so "a=b=c" gives name
                // "a" and value "b=c"; entries with no '=' are skipped. Every cookie gets path "/"
                // and no secure, HttpOnly or session flag.
                var nameValueArray = cookie.Split(new[] { '=' }, 2);
                if (nameValueArray.Length < 2)
                {
                    continue;
                }
                string name = nameValueArray[0].Trim();
                string value = nameValueArray[1].Trim();
                cookieManager.AddCookie(uri.Host, "/", name, value, false, false, false, expiry);
            }
        }

        public bool SetCookie(
            [In, MarshalAs(UnmanagedType.BStr)] string argURL,
            [In, MarshalAs(UnmanagedType.BStr)] string argName,
            [In, MarshalAs(UnmanagedType.BStr)] string argValue,
            [MarshalAs(UnmanagedType.Bool)] bool argIsSecure,
            [MarshalAs(UnmanagedType.Bool)] bool argIsHttpOnly,
            [MarshalAs(UnmanagedType.Bool)] bool argIsSession,
            long argExpiry)
        {
            Uri uri;
            // Returns false rather than throwing for an empty name or value, an unparsable URL, or
            // any failure in AddCookie. Unlike SetCookies, this uses the URL's own path.
            if (String.IsNullOrEmpty(argName) || String.IsNullOrEmpty(argValue) ||
                !Uri.TryCreate(argURL, UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }

            try
            {
                cookieManager.AddCookie(uri.Host, uri.AbsolutePath, argName, argValue, argIsSecure, argIsHttpOnly, argIsSession, argExpiry);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void ClearCookies()
        {
            cookieManager.Clear();
        }

        public void SetElementAttributeValue([In, MarshalAs(UnmanagedType.BStr)] string elementId,
                                             [In, MarshalAs(UnmanagedType.BStr)] string attribute,
                                             [In, MarshalAs(UnmanagedType.BStr)] string value)
        {
            try
            {
                SetElementAttribute(elementId, attribute, value);
            }
            catch (Exception ex)
            {
                // Logs the arguments with the current address, then rethrows so the caller still
                // sees the failure.
                Logger.Error(ex,
                    $"Error occured when performing 'SetElementAttributeValue({elementId}, {attribute}, {value})'. Current Address: {GetAddress()}.");
                throw;
            }
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetElementAtributeValue([In, MarshalAs(UnmanagedType.BStr)] string elementId,
                                              [In, MarshalAs(UnmanagedType.BStr)] string attribute)
        {
            return GetElementAttribute(elementId, attribute);
        }

        #endregion

        #region **************************** Protected methods *************************************

        /// <summary>
        /// HandleLocalhostUrl reads this handler at each navigation; while it is unassigned,
        /// localhost URLs browse normally.
        /// </summary>
        public TOnHandleLocalhostURLMethod GetOnHandleLocalhostURL()
        {
            return onHandleLocalhostURL;
        }

        public void SetOnHandleLocalhostURL(TOnHandleLocalhostURLMethod value)
        {
            onHandleLocalhostURL = value;
        }

        protected override bool GetAlwaysInNewWindowImpl()
        {
            return false;
        }

        protected override bool GetCtrlClickInNewWindowImpl()
        {
            return true;
        }

        protected override void NavigateToImpl(string url)
        {
            base.NavigateToImpl(url);
            // Each navigation overwrites startUrl, so OnBaseFormDisposed reads the session cookie
            // for the most recent URL passed here.
            startUrl = url;
        }

        protected override void OnLocationChanged(string url)
        {
            base.OnLocationChanged(url);
            // The base class still sees about:blank; only the callback, session and notification
            // steps below skip it.
            if (url == "about:blank")
            {
                return;
            }

            locationChange?.Invoke(url);

            if (webSessionManager != null)
            {
                // Refreshing the session ID from cookies first makes the broadcast carry the ID
                // from the current cookies.
                if (webUILoginMode)
                {
                    webSessionManager.SetSessionID_FromCookie(webUILoginMode);
                }

                SendLocationChangeNotification(url, webSessionManager.GetSessionID(), CheckUpdateRequired(url));
            }

            if (browserOptions.GetValues().Contains(TBrowserOptionsValues.AutonomousBrowserRegion))
            {
                GlobalVars.Client?.BroadcastNotification(new EventNavigated(0, GetHandle()));
            }
        }

        protected override void OnBeforeBrowse(object sender, BeforeBrowseEventArgs e)
        {
            // Runs before the base handler so that a Cancel set for a localhost URL is already in
            // place when the base sees the event.
            HandleLocalhostUrl(e);
            base.OnBeforeBrowse(sender, e);
        }

        #endregion

        #region **************************** Private methods  **************************************

        private void HandleLocalhostUrl(BeforeBrowseEventArgs args)
        {
            if (args.Cancel || !args.Url.StartsWith("http://localhost"))
            {
                return;
            }
            TOnHandleLocalhostURLMethod method = GetOnHandleLocalhostURL();
            if (method.Allocated())
            {
                // The navigation is cancelled, and the handler, given the window handle and the
                // URL, is posted to the form's synchronization context, so it runs after this
                // event returns.
                args.Cancel = true;

                SendOrPostCallback action = (url) =>
                {
                    method.Invoke(GetHandle(), (string)url);
                };

                FormSynchronizationContext.Post(action, args.Url);
            }
        }

        private void OnBaseFormDisposed(object sender, EventArgs e)
        {
            // Only outside web UI login mode, where cookies were not read during navigation, and
            // only after a URL has been navigated to.
            if (webSessionManager != null && !webUILoginMode && !String.IsNullOrEmpty(startUrl))
            {
                webSessionManager.SetSessionID_FromCookie(startUrl, webUILoginMode);
            }
        }

        private bool CheckUpdateRequired(string url)
        {
            bool result = false;
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                var updateRequired = uri.Query.Split(uriQueryParametersSeparator, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(p => p.StartsWith("UpdateRequired", StringComparison.OrdinalIgnoreCase));
                result = updateRequired != null && updateRequired.EndsWith("True", StringComparison.OrdinalIgnoreCase);
            }
            return result;
        }

        private void SendLocationChangeNotification(string url, string sessionId, bool isUpdateRequired)
        {
            GlobalVars.Client?.BroadcastNotification(new WebBrowserNotification(0, url, sessionId, isUpdateRequired));
        }

        /// <summary>
        /// Holds a single callback: a new value replaces the old one, and null stops the calls.
        /// </summary>
        public void SetOnLocationChange([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewLocationChangeEvent argValue) => locationChange = argValue;

        #endregion
    }
}
