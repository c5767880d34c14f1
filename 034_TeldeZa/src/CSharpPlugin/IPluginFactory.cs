/*
 * Declares a factory that builds a plugin object for a given client.
 */
namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(RT_ClientServerInterface.IClient Client);        
    }
}
