/*
 * Exposes the COM entry point through which the host creates this plugin's server module under the
 * fixed module name.
 */
using System.Runtime.InteropServices;
using DXP;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient a)
        {
            return new PluginServerModule(a, "TaskingPinMapper");
        }
    }
}
