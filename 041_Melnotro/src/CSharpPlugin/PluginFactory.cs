/*
 * COM-visible entry point the host calls with its client: it sets up the shared logger under the
 * "Engagement" label, then builds and returns the engagement module, logging any failure as fatal
 * before rethrowing it.
 */
using System.Runtime.InteropServices;
using Melnotro.Designer.Engagement;
using DXP;
using RT_ClientServerInterface;

namespace CSharpPlugin;

public interface IPluginFactory
{
    object InvokePluginFactory(IClient client);
}

[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class PluginFactory : IPluginFactory
{

    public object InvokePluginFactory(IClient client)
    {
        try
        {
            Logger.Initialize("Engagement");

            return new EngagementModule(client);
        }
        catch (Exception exception)
        {
            Logger.Fatal(exception);
            throw;
        }
    }

}
