using System.ComponentModel;

namespace Melnotro.WebAppIWebBrowser.WebBrowserHandlers
{
    /// <summary>A navigation the browser is about to make: its address, and whether it is cancelled.</summary>
    public class BeforeBrowseEventArgs : CancelEventArgs
    {
        public BeforeBrowseEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
