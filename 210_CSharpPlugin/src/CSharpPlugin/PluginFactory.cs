/*
 * Builds the plugin object: each call wraps the given client in a new server module with a fixed
 * name.
 */
using System.Runtime.InteropServices;
using DXP;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]

    public class PluginFactory : IPluginFactory
    {
        #region IPluginFactory Members
 
        public object InvokePluginFactory(RT_ClientServerInterface.IClient a)
        {  
            return new PluginServerModule(a, "MicrochipTouchSensor22");
        }
        #endregion
    }
}
