using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The host's entry: the multi-board assembly server under its name (Consts.ServerName).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new PluginServerModule(client, Consts.ServerName);
        }
    }
}
