using RT_ClientServerInterface;

// ReSharper disable once CheckNamespace
namespace CSharpPlugin
{
    /// <summary>
    /// Entry point the host uses to create the plugin from its client.
    /// </summary>
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
