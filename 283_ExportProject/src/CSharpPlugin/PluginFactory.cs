/*
 * Creates the plugin's server module for the host client, always with the server name
 * DesignReview.
 */
using DXP;
using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new PluginServerModule(client, "DesignReview");
        }
    }
}
