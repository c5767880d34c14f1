/*
 * Exposes to COM a factory that wraps the client in a VaultExplorer server module and returns it.
 */
using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    [ComVisible(true)]
    public class PluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            PluginServerModule svrMod = new PluginServerModule(client, "VaultExplorer");

            EDP.Utils.GetPartSearchServer();

            return svrMod;
        }
    }
}
