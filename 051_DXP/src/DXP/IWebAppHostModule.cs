using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_WebAppHost;

namespace DXP
{
    /// <summary>
    /// The host's WebAppHost server: it makes browser forms (external forms that are also HTML views
    /// and navigators), given their initial parameters and browser options.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWebAppHostModule
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IExternalForm CreateSimpleBrowserForm([In, MarshalAs(UnmanagedType.BStr)] string argParameters, TBrowserOptions argOptions);
    }
}
