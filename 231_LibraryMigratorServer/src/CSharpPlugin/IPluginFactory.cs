using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The host's factory of a plug-in: called with its client, it gives the plug-in's server module.
    /// </summary>
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
