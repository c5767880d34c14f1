/*
 * COM-visible entry point that the host calls with its client object to create the material
 * library server module.
 */
using System.Runtime.InteropServices;
using Melnotro.MaterialLibrary.Module;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(IClient client)
        {
            return new MaterialLibraryDxpModule(client);
        }
    }

}
