using System.Runtime.InteropServices;
using DXP;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The host's entry: the module is named as the exporter's help names its server
    /// (Consts.HelpServerName).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new PluginServerModule(client, Melnotro.Melmedex.Exporter.Consts.HelpServerName);
        }
    }

    /// <summary>
    /// The exporter's module: it registers no commands (none is in the plug-in) and makes no
    /// documents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        public PluginServerModule(IClient client, string moduleName) : base(client, moduleName)
        {
        }

        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }
    }
}
