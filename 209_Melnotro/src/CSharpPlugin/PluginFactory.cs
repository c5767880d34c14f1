/*
 * Gives the host a newly built PluginServerModule on every factory call; the passed client is not
 * used.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace CSharpPlugin;

[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
public class PluginFactory : Melnotro.FeatureChecker.IPluginFactory
{
    public object InvokePluginFactory(IClient client)
    {
        return new Melnotro.FeatureChecker.PluginServerModule();
    }
}
