/*
 * Contract through which a plugin builds its root object from a client.
 */
using RT_ClientServerInterface;


namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    };
}
