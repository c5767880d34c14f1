/*
 * Declares the one entry point that builds a plugin object for a client.
 */
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
