using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    /// <summary>
    /// The entry the host creates by name in the plug-in's dll ("CSharpPlugin.PluginFactory", as
    /// 038's factory for the older module): it builds the module ("ConstraintsManager2"). 182 holds
    /// no theme dictionary to merge first.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(RT_ClientServerInterface.IClient client)
        {
            return new ConstraintsManager.Module.ConstraintsManagerDxpModule(client);
        }
    }
}
