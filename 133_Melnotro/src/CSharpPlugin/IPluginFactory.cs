/*
 * Declares the COM-facing contract that turns a client object into a plugin instance.
 */
using RT_ClientServerInterface;


namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
