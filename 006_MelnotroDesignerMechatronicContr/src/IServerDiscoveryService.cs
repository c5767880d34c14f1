namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Allows to discover multiple services on a single service server.
    /// Needs an initial serverUrl to connect to. Serversurls are defined in ServerSettings.
    /// Initial urls might be just a LoginService or DiscoveryService but the resulting ServerConnectionData is complete and allows the request of anything like the SettingsService or BackupService.
    /// The discover service is boundt to one product and has to be invoked again to adapt to a different product or another productVersion.
    /// </summary>
    public interface IServerDiscoveryService
    {
        /// <summary>
        /// Discovers the service backing the initial serverURL; tries to figure out all other service endpoints as well.
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="productName"></param>
        /// <returns></returns>
        ServerConnectionData DiscoverServices(string serverUrl, string productName = "");
    }
}
