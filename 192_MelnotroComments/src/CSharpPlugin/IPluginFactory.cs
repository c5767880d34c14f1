/*
 * Declares the contract for obtaining a plugin object from a client.
 */
namespace CSharpPlugin
{
    using RT_ClientServerInterface;

    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
