using System.Runtime.InteropServices;
using Melnotro.BOM;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        // Should create objects that extend/class RT_ClientServerInterface.IServerModule
        // And return them from the invoked method
        object InvokePluginFactory(IClient client);
    }

    /// <summary>
    /// The host creates this through COM and calls InvokePluginFactory; the client argument is not
    /// used and every call returns a new server module.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new BomManagerFactoryServerModule();
        }
    }
}
