/*
 * Wraps a browser form from the host's web app host module and pairs it with a message overlay.
 * The overlay shows whenever MessageText is not blank, and BrowserVisible simply inverts
 * ShowMessage. The single form object is exposed through several interface views by casting, so
 * each view assumes the form implements that interface. Navigation first loads a themed blank page
 * and then the target url, pumping host events after each.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using DXP;
using Logger = Workflow.Log.Logger;
using Properties = Workflow.Properties.Resources;
using Melnotro.Controls;
using Melnotro.Controls.Wpf;
using Workflow.Util;

namespace Workflow.ViewModels
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class BrowserWithMessageControlViewModel : NotifyPropertyChangedBase, IBrowserWithMessage
    {
        private bool showMessage = true;
        /// <summary>
        /// Starts with the loading text, so the overlay is visible before the first navigation.
        /// </summary>
        private string messageText = Properties.Resources.Text_Loading;

        public UserControl ViewContent { get; set; }

        public IExternalForm BrowserControl
        {
            // Created on first access and cached. If the module is missing or creation returns
            // null, the next access tries again.
            get => browser ?? (browser = (IClientHelper.GetServerModuleByName(GlobalVars.Client, "WebAppHost") as IWebAppHostModule)?.CreateSimpleBrowserForm(null, new TBrowserOptionsSet()));
        }

        private IExternalForm browser;

        public BrowserWithMessageControlViewModel()
        {
            // Forces creation in the constructor so that a failure shows in the overlay straight
            // away.
            browser = BrowserControl;

            if (browser is null)
            {       
                MessageText = Properties.Resources.Text_FailedToCreateSimpleBrowserForm;
                Logger.Debug(MessageText);
            }
        }

        public bool ShowMessage
        {
            get => showMessage;
            set => Set(ref showMessage, value);
        }

        public string MessageText
        {
            get => messageText;
            // Text also drives visibility: empty or whitespace text hides the overlay, any other
            // text shows it.
            set => SetAndRun(ref messageText, value, () =>
            {
                ShowMessage = !string.IsNullOrWhiteSpace(value);
            });
        }


        /// <summary>
        /// These are direct casts: a form that lacks an interface throws InvalidCastException, and
        /// a null form gives null.
        /// </summary>
        public IHTMLViewExternalForm HtmlViewer => (IHTMLViewExternalForm)browser;
        public ICookieSetter Cookie => (ICookieSetter)browser;
        public IHTMLViewWithEvents EventHandler => (IHTMLViewWithEvents)browser;
        public IWebBrowser WebBrowser => (IWebBrowser)browser;
        public INavigatorView NavigatorView => (INavigatorView)browser;


        public void NavigateTo(string url)
        {
            Logger.Debug("Navigating browser to: {0}", url);
            // A failed browser creation leaves HtmlViewer null, so the overlay shows the error and
            // no navigation happens.
            if (HtmlViewer is null)
            {
                SetMessage(Properties.Resources.Text_FailedToCreateSimpleBrowserForm);
                return;
            }
            SetMessage("Loading...");
            BrowserVisible(false);
            // The blank page in the current skin replaces the old content first. DoEvents lets the
            // host process that before the real url is requested.
            HtmlViewer.NavigateTo(ThemeHelper.GetBlankPage(Style.SkinName));
            ApplicationEvents.DoEvents();
            HtmlViewer.NavigateTo(url);
            ApplicationEvents.DoEvents();
        }

        public void ClearCookies()
        {
            Cookie.ClearCookies();
        }

        public void SetCookie(string url, string name, string value, bool isSecure, bool isHttpOnly, bool isSession,
            long expiry)
        {
            Cookie.SetCookie(url, name, value, isSecure, isHttpOnly, isSession, expiry);
        }

        /// <summary>
        /// Visibility is expressed only through the overlay: showing the browser hides the message,
        /// not the browser control itself.
        /// </summary>
        public void BrowserVisible(bool visible)
        {
            ShowMessage = !visible;
        }

        public void SetMessage(string message)
        {
            MessageText = message;
        }

        public void SetElementAttributeValue(string elementId, string attribute, string value)
        {
            try
            {
                Logger.Trace("before SetElementAttributeValue {0}[{1}={2}]",elementId,attribute,value);
                WebBrowser?.SetElementAttributeValue(elementId, attribute, value);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
            finally
            {
                Logger.Trace("after SetElementAttributeValue {0}[{1}={2}]",elementId,attribute,value);
            }
        }
    }
}
