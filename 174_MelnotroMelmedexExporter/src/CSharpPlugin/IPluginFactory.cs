namespace CSharpPlugin
{
    /// <summary>
    /// Needed to say that this plugin supports invoking IPluginFactory,
    /// which will cause InvokePluginFactory to effectively run instead.
    /// Without this interface, InvokePluginFactory will never run.
    /// </summary>
    public interface IPluginFactory
    {
        /// <summary>
        /// The host calls this with its client and uses the returned object as the plugin instance.
        /// </summary>
        object InvokePluginFactory(RT_ClientServerInterface.IClient client);
    }
}
