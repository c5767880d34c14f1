using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    /// <summary>
    /// The class the host creates by name to start the plug-in (no file held it): hands back the
    /// analyzer's server module for the client.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(RT_ClientServerInterface.IClient client)
        {
            return new PDNAnalyzer.PDNAnalyzerServerModule(client);
        }
    }
}
