using Melnotro.Designer.Mechatronic.Contracts;
using System;


namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Available sign-in methods.
    /// </summary>
    public enum AuthenticationTypes { Melnotro, Google, Facebook, SSO }

    /// <summary>
    /// Service for managing project server connections in Plugin applications.
    /// </summary>
    public interface IPluginServerConnectionService : IServerConnectionService
    {
        /// <summary>
        /// Event fired after current connection changes.
        /// </summary>
        event EventHandler<ServerConnectionDataEventArgs> OnConnectionChanged;

        /// <summary>
        /// Obtain a single server name for provided connection. If a single server
        /// cannot be deemed to exist from the underlying structures fall back to 
        /// plugin service to solve the problem.
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        string GetServerName(ServerConnectionData connection);
    }
}
