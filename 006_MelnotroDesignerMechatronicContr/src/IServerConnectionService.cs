/*
 * Contract holding the current server session. Connect builds a ServerConnectionData, Connection
 * exposes it, and CheckConnectionStatus re-checks it and may return null when the user must act
 * again. After Logout, LoggedOut is set and the service stays stopped, so later connection
 * requests raise exceptions; LoggedOut itself has a public setter. The remaining checks ask what
 * the vault or server supports for a given connection.
 */
using System;
using Melnotro.Designer.Mechatronic.Contracts.Server;

namespace Melnotro.Designer.Mechatronic.Contracts;

/// <summary>
/// Repository for the current connection status
/// </summary>
public interface IServerConnectionService : IApplicationSpecific
{
    /// <summary>
    /// Listeners receive the connection data in ServerConnectionDataEventArgs.
    /// </summary>
    event EventHandler<ServerConnectionDataEventArgs> OnLoggedInHandler;

    /// <summary>
    /// Connects to the server with a default workspace and is assuming valid ServerConnectionParameters
    /// </summary>
    /// <param name="parameters">Connection Parameters of the new connection</param>
    /// <param name="needToSaveCredentials">Out-parameter if user needs to svae credentials</param>
    /// <returns></returns>
    ServerConnectionData Connect(ServerConnectionParameters parameters, out bool needToSaveCredentials);

    /// <summary>
    /// Checks the connection status and <see cref="ServerConnectionData"/>.
    /// </summary>
    /// <param name="raiseOnCancel"></param>
    /// <param name="throwExceptionsOnFailure"></param>
    /// <returns>null if connection cannot be established or can only be established through user input again (i.e. password expired when using ldap sign-on and cannot be changed through ldap</returns>
    ServerConnectionData CheckConnectionStatus(bool raiseOnCancel = true, bool throwExceptionsOnFailure = false);

    /// <summary>
    /// Reconnects to a different workspace
    /// </summary>
    /// <param name="workspaceIndex"></param>
    /// <param name="progress"></param>
    /// <returns></returns>
    bool ReconnectToWorkspace(int workspaceIndex, UiProgressData? progress = null);

    /// <summary>
    /// This method attempts to logout from the server
    /// Warning: Logging out is not guaranteed. 
    /// Therefore Logging in should not assume to be not yet logged in but to handle all the steps to try and get a working connection.
    /// </summary>
    /// <param name="switchToCustomServer">Default settings will be used for connection upon next request for service</param>
    void Logout(bool switchToCustomServer = false, bool dropSavedCredentials = false);

    /// <summary>
    /// Connection is read-only here. It is refreshed through Connect or CheckConnectionStatus.
    /// </summary>
    ServerConnectionData Connection { get; }

    /// <summary>
    /// Attribute to check if connection has been logged out.
    /// Once this is set to true, connection service stays in stopped state
    /// Any connection requests beyond this will raise exception
    /// </summary>
    bool LoggedOut { get; set; }

    /// <summary>
    /// IsLoggedIn is a method query, separate from the LoggedOut flag above.
    /// </summary>
    bool IsLoggedIn();

    /// <summary>
    /// The capability checks take the connection as an argument, so they can be asked about any
    /// ServerConnectionData, not only Connection.
    /// </summary>
    bool DoesVaultSupportsCollaboration(ServerConnectionData connection);

    bool DoesVaultSupportMCADCompression(ServerConnectionData connection);

    bool DoesVaultSupportMCADAdvancedHistory(ServerConnectionData connection);

    bool DoesVaultSupportMCADPushIssues(ServerConnectionData connection);

    bool IsCapabilitySupported(ServerConnectionData connection, CollaborationCapabilities capability);

    /// <summary>
    /// Returns Yes, No or Exclusively, the three ServerConnectionSupportWS values.
    /// </summary>
    ServerConnectionSupportWS SupportWorkspaces();

    /// <summary>
    /// Returns whether the given feature is currently allowed to be used.
    /// </summary>
    /// <param name="featureId"></param>
    /// <returns></returns>
    bool IsFeatureAllowed(string featureId);
}
