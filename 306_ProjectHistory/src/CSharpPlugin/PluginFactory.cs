using System.Runtime.InteropServices;
using ProjectHistory;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The class the host creates by name in the plug-in's dll (not in the first commit; written as
    /// the other plug-ins' factories): it starts the plug-in's log and returns its server module,
    /// "ProjectHistory".
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            Logger.Initialize(Constants.PluginNameProjectHistory);
            return new PluginServerModule(client, Constants.PluginNameProjectHistory);
        }
    }
}
