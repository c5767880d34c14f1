using System.Runtime.InteropServices;
using Melnotro.Edp.PartSearch.Plugin;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>The factory the host asks for a plug-in's module.</summary>
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }

    /// <summary>
    /// The class the host creates by name in the plug-in's assembly: it hands the host the part
    /// search module, registered under the module's name (the name other parts start it by).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client) => new PluginServerModule(client, PluginServerModule.ViewName);
    }
}
