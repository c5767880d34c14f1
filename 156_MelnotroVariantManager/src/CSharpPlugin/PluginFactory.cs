/*
 * Host entry point reached through COM: InvokePluginFactory wraps the supplied client in a new
 * VariantManagerServerModule and returns it as a plain object.
 */
using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new Melnotro.VariantManager.VariantManagerServerModule(client);
        }
    }
}
