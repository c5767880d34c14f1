using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WebAppIWebBrowser.Infrastructure.Notifications
{
    /// <summary>
    /// The web browser's notification to the host that it went to an address: the address, the web
    /// session it carries and whether the page asks for an update.
    /// </summary>
    public class WebBrowserNotification : BaseNotification
    {
        public WebBrowserNotification(int code, string url, string sessionId, bool isUpdateRequired)
            : base(Consts.cWebBrowserNotification, code, url)
        {
            Url = url;
            SessionId = sessionId;
            IsUpdateRequired = isUpdateRequired;
        }

        public string Url { get; }

        public string SessionId { get; }

        public bool IsUpdateRequired { get; }
    }
}
