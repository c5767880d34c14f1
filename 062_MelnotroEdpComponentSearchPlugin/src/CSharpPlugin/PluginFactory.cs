using System.Runtime.InteropServices;
using Melnotro.Edp.ComponentSearch.Plugin;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The class the host creates by name in the plug-in's assembly: it hands the host the
    /// component search module, registered under the module's name.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client) => new PluginServerModule(client, PluginServerModule.ViewName);
    }
}
