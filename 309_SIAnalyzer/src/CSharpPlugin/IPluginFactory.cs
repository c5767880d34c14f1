namespace CSharpPlugin
{
    /// <summary>
    /// What the host calls on the plug-in's factory (created by name through DotNetSupport): the
    /// server module for the client.
    /// </summary>
    public interface IPluginFactory
    {
        object InvokePluginFactory(RT_ClientServerInterface.IClient client);
    }
}
