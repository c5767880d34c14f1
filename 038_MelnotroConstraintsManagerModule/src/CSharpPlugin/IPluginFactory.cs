/*
 * A contract for a factory that takes a client interface and returns an untyped object.
 */
namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(RT_ClientServerInterface.IClient a);
    }
}
