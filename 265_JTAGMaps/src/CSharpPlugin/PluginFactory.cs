using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        /// <summary>Host entry point: the module is named JTAGMaps.</summary>
        public object InvokePluginFactory(IClient a)
        {
            return new JTAGMapsServerModule(a, JTAGMapsServerModule.SERVERNAME);
        }
    }
}
