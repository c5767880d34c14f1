/*
 * Contract for an object that builds a plugin instance from a client.
 */
namespace CSharpPlugin;
public interface IPluginFactory
{
    object InvokePluginFactory(RT_ClientServerInterface.IClient obj);
}
