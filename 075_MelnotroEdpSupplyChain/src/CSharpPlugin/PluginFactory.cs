/*
 * COM-visible entry point that hands the host's client object to a new PluginServerModule on each
 * InvokePluginFactory call.
 */
using System.Runtime.InteropServices;
using Melnotro.Edp.SupplyChain.Plugin;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class PluginFactory 
        : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new PluginServerModule(client);
        }
    }
}
