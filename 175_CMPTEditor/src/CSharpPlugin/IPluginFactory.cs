using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// The entry the host calls on the plug-in's factory (PluginFactory), as every plug-in declares
    /// it for itself: it returns the plug-in's server module.
    /// </summary>
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient client);
    }
}
