namespace CSharpPlugin
{
    /// <summary>
    /// Factory that creates the plugin instance for the host client
    /// </summary>
    public interface IPluginFactory
    {
        /// <summary>
        /// Receives the host client and returns the created plugin instance, typed as object.
        /// </summary>
        object InvokePluginFactory(IClient client);
    }
}
