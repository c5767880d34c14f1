namespace CSharpPlugin
{
    /// <summary>
    /// This interface represents PdnGeoExtractor backend class factory.
    /// Use this interface for PDN Analyzer plugin initialization and creation.
    /// </summary>
    public interface IPluginFactory
    {
        /// <summary>
        /// Creates PdnGeoExtractor instance.
        /// </summary>
        /// <param name="client">Melnotro Designer BD Server object reference.</param>
        /// <returns>PdnGeoExtractor object instance.</returns>
        object InvokePluginFactory(RT_ClientServerInterface.IClient client);
    }
}
