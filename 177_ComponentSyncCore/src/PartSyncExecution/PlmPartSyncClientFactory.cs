/*
 * Builds an authenticated part-sync client for a server. It discovers the server's services, logs
 * in with the configured credentials, and checks two feature conditions before creating the client
 * from the discovered endpoint and the session id. The server-side condition is read from the
 * vault info parameters and the user-side one from the login's feature list. If either is missing,
 * the method writes a fatal log entry and throws a SynchronizationException.
 */
using System;
using System.Linq;
using Melnotro.Sdk.DxpAppServer;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Execution;

namespace ComponentSync.Core.PartSyncExecution
{
    public static class PlmPartSyncClientFactory
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetLogger(nameof(PlmPartSyncClientFactory));

        public static PlmPartSyncClient LoginToServer(ServerInfo serverInfo)
        {
            const string loginSource = "Melnotro Designer - CustomPartSync Plugin";

            var discovery = new ServiceDiscovery(serverInfo.Address);
            // Discovery must run before Login and before the Vault and PlmSync service URLs are
            // read from it.
            discovery.Discover();

            Log.Info($"Login to the server: {serverInfo.Address}");
            Utility.GetCredentialsForLoginToServer(serverInfo, out string username, out string password);
            var loginResult = discovery.Login(username, password, loginSource);
            var sessionId = loginResult.UserInfo.SessionId;

            Log.Debug("Checking SupplyChainCustomSources feature availability...");
            // The vault client needs the session id returned by the login, so this check can only
            // come after it.
            var vaultClient = new VaultClient(discovery.Vault.ServiceUrl, () => sessionId);
            var vaultInfo = vaultClient.GetVaultInfo();
            if (!vaultInfo.Parameters.Contains("SupplyChainCustomSources=True"))
            {
                var message = string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Error_PartSyncFeatureIsNotSupported, serverInfo.Address);
                Log.Fatal(message);
                throw new SynchronizationException(message);
            }

            if (!loginResult.UserInfo.Features.Contains("Melnotro_AFS_Custom_Part_Providers"))
            {
                var message = string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Error_PartSyncFeatureIsNotAllowed, serverInfo.Address);
                Log.Fatal(message);
                throw new SynchronizationException(message);
            }

            var plmPartEndpoint = discovery.PlmSync.ServiceUrl;
            // The client receives the same session id that the vault check used.
            return new PlmPartSyncClient(loginResult.UserInfo.SessionId, plmPartEndpoint, "1.0");
        }
    }
}
