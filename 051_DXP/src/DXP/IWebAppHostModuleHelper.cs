using RT_ClientServerInterface;
using RT_WebAppHost;

namespace DXP
{
    /// <summary>
    /// Calls on the host's WebAppHost server given as an argument.
    /// </summary>
    public static class IWebAppHostModuleHelper
    {
        public static IExternalForm CreateSimpleBrowserForm(IWebAppHostModule module, string parameters, TBrowserOptions options) =>
            module.CreateSimpleBrowserForm(parameters, options);
    }
}
