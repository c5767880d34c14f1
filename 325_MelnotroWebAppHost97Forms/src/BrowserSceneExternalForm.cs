using System;
using System.Runtime.InteropServices;
using Melnotro.WebAppHost97.Helpers;
using RT_ClientServerInterface;

namespace Melnotro.WebAppHost97.Forms;

/// <summary>
/// Document view whose navigation targets are resolved against baseAddress and whose reported
/// address and caption are expressed relative to it.
/// </summary>
public class BrowserSceneExternalForm : HTMLViewExternalForm, INotificationHandler
{
    private string sceneAddress;
    private string baseAddress;

    public BrowserSceneExternalForm(string sceneAddress, string baseAddress, bool useThemedBackground)
        : base(useThemedBackground)
    {
        this.sceneAddress = sceneAddress;
        this.baseAddress = baseAddress;
    }

    protected override void NavigateToImpl(string url)
    {
        string sceneName = null, URLName = null, URL = null;
        // Only the URL part of the parsed destination is used; the scene and URL names are ignored
        // here.
        DXP.GlobalVars.Client.GetNavigationSystem().ParseDestinationString(url, ref sceneName, ref URLName, ref URL);
        string expandedUrl;
        // Only http and https targets pass through unchanged; anything else is prefixed with
        // baseAddress.
        if (Uri.TryCreate(URL, UriKind.RelativeOrAbsolute, out var fullAdress) && fullAdress.IsAbsoluteUri && (fullAdress.Scheme == Uri.UriSchemeHttp || fullAdress.Scheme == Uri.UriSchemeHttps))
            expandedUrl = URL;
        else
        {
            // Make absolute path from relative which is used by document scripts
            expandedUrl = this.baseAddress + URL;
        }

        base.NavigateToImpl(expandedUrl);
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public override string GetAddress()
    {
        // Callers see the address in scene-based form rather than the raw browser address.
        return UriHelper.GetSceneBasedAddress(sceneAddress, baseAddress, base.GetAddress());
    }

    public override string GetCaption()
    {
        string url = base.GetAddress();
        if (string.Equals(url, "about:blank", StringComparison.OrdinalIgnoreCase))
        {
            // This is a temporary hack to allow CefSharp 95+ to work with "about:blank" as url parameter passed to: CefSharp.WebBrowserExtensions.LoadUrlAsync
            // The problem is that in this case, the Browser.Address property is assigned "about:blank", and MainViewExternaleForm will try to navigate this url, however Scene isn't ready yet.
            // BrowserSceneExternalForm will take this url as additional navigation event, will load it into the address history and will call NavigateToImpl(about:blank), so it will break the current Scene.
            // In this override we eliminate "about:blank" url and report an empty string to protect from history and internal logic update.
            url = String.Empty;
        }
        // The caption is made relative to baseAddress, so a placeholder page reaches this call as
        // an empty string.
        return UriHelper.GetRelativeAddress(baseAddress, url);
    }

    public void HandleNotification([In][MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.INotification argNotification)
    {
        if (argNotification is RT_ClientServerInterface.IDocumentFormNotification ifn)
        {
            switch (ifn.GetCode())
            {
                case RT_ClientServerInterface.DocumentFormSubject.DFS_NONE:
                    break;
                case RT_ClientServerInterface.DocumentFormSubject.DFS_SELECTED:
                    break;
                case RT_ClientServerInterface.DocumentFormSubject.DFS_DESELECTED:
                    break;

                case RT_ClientServerInterface.DocumentFormSubject.DFS_DYNAMIC_CHANGED:
                    break;

                default:
                    {
                        break;
                    }
            }
        }
    }
}
