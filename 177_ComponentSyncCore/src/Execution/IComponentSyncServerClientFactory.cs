using ComponentSync.Core.Configuration;

namespace ComponentSync.Core.Execution
{
    /// <summary>
    /// Factory for <see cref="IComponentSyncServerClient"/>.
    /// </summary>
    public interface IComponentSyncServerClientFactory
    {
        /// <summary>
        /// Authentifies on server and creates server client instance.
        /// </summary>
        /// <param name="serverInfo">Server settings.</param>
        /// <exception cref="ComponentSync.Core.ServerAuthenticationException"/>
        IComponentSyncServerClient LoginToServer(ServerInfo serverInfo);
    }
}
