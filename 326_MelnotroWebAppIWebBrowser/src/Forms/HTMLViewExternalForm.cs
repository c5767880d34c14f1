using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using DXP;
using Melnotro.WebAppIWebBrowser.WebBrowserHandlers;
using NLog;

namespace Melnotro.WebAppIWebBrowser.Forms
{
    /// <summary>
    /// The HTML view that the browser forms stand on, over the web app host's external form (part
    /// 325). The page itself is the browser engine's, which is not in this tree: a navigation is
    /// asked first (the before-browse handler may cancel it), then the view loads the address and its
    /// location changes; the elements' attributes set on the page are kept by the view.
    /// </summary>
    public class HTMLViewExternalForm : WebAppHost97.Forms.HTMLViewExternalForm
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly Dictionary<string, Dictionary<string, string>> elementAttributes = new Dictionary<string, Dictionary<string, string>>();
        private IHTMLViewLoadingStateChangedEvent loadingStateChanged;
        private IHTMLViewJavascriptMessageReceivedEvent javascriptMessageReceived;
        // Kept for the page's resources; the browser here reports no response codes, so it is not called.
        private IHTMLViewSetOnResourceResponseEvent resourceResponse;

        public HTMLViewExternalForm(bool useThemedBackground) : base(new SynchronizedBaseForm(), useThemedBackground)
        {
        }

        public SynchronizationContext FormSynchronizationContext => ((SynchronizedBaseForm)Frm).FormSynchronizationContext;

        public void SetOnLoadingStateChanged([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewLoadingStateChangedEvent argValue) => loadingStateChanged = argValue;

        public void SetOnJavascriptMessageReceived([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewJavascriptMessageReceivedEvent argValue) => javascriptMessageReceived = argValue;

        public void SetOnResourceResponse([In, MarshalAs(UnmanagedType.Interface)] IHTMLViewSetOnResourceResponseEvent argValue) => resourceResponse = argValue;

        protected override void NavigateToImpl(string url)
        {
            var args = new BeforeBrowseEventArgs(url);
            OnBeforeBrowse(this, args);
            if (args.Cancel)
            {
                return;
            }

            loadingStateChanged?.Invoke(true);
            base.NavigateToImpl(url);
            elementAttributes.Clear();
            OnLocationChanged(base.GetAddress());
            loadingStateChanged?.Invoke(false);
        }

        protected virtual void OnBeforeBrowse(object sender, BeforeBrowseEventArgs e)
        {
        }

        protected virtual void OnLocationChanged(string url)
        {
        }

        protected virtual bool GetAlwaysInNewWindowImpl() => false;

        protected virtual bool GetCtrlClickInNewWindowImpl() => false;

        protected void SetElementAttribute(string elementId, string attribute, string value)
        {
            if (!elementAttributes.TryGetValue(elementId, out var attributes))
            {
                elementAttributes[elementId] = attributes = new Dictionary<string, string>();
            }
            attributes[attribute] = value;
        }

        protected string GetElementAttribute(string elementId, string attribute)
        {
            return elementAttributes.TryGetValue(elementId, out var attributes) && attributes.TryGetValue(attribute, out var value) ? value : null;
        }
    }
}
