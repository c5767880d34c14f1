/*
 * Builds a ComponentSyncServerClient for one server by discovering its endpoints, logging in and
 * checking that component sync is available. The checks run in a fixed order, and each failure
 * logs a fatal message and throws SynchronizationException with a localized text that names the
 * server address. Eis and Eds endpoints must be present, the vault parameters must enable
 * DBLibSyncSupport, and the user must hold either of two features. Two more vault parameters
 * become optional capability flags on the returned client.
 */
using System;
using System.Linq;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.ServiceDiscoveryProxy;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Resources;
using NLog;

namespace ComponentSync.Core.Execution
{
    public class ComponentSyncServerClientFactory : IComponentSyncServerClientFactory
    {
        private static readonly Logger log = LogManager.GetLogger("ComponentSyncExecutor");

        public IComponentSyncServerClient LoginToServer(ServerInfo serverInfo)
        {
            var serviceDiscovery = new ServiceDiscovery(serverInfo.Address);
            // Must run before the Eis, Eds and Vault lookups below; until it runs, the endpoint
            // list is empty.
            serviceDiscovery.Discover();

            if (serviceDiscovery.Eis == null)
            {
                var errorMessage = string.Format(LocalizedStrings.Synchronization_Error_EisNotAvailable, serverInfo.Address);
                log.Fatal(errorMessage);
                throw new SynchronizationException(errorMessage);
            }

            if (serviceDiscovery.Eds == null)
            {
                var errorMessage = string.Format(LocalizedStrings.Synchronization_Error_EdsNotAvailable, serverInfo.Address);
                log.Fatal(errorMessage);
                throw new SynchronizationException(errorMessage);
            }

            log.Info("Login to the server: " + serverInfo.Address);

            // Fills username and password for this server through out parameters.
            Utility.GetCredentialsForLoginToServer(serverInfo, out string username, out string password);

            DiscoveryLoginResult loginResult = serviceDiscovery.Login(username, password, "Melnotro Designer - ComponentSync Plugin");
            // This session id authenticates the vault query below and every request the returned
            // client makes.
            string sessionId = loginResult.UserInfo.SessionId;

            log.Debug("Checking DBLibSyncSupport feature availability...");
            // The lambda hands the current session id to the vault client.
            var vaultClient = new VaultClient(serviceDiscovery.Vault.ServiceUrl, () => sessionId);
            Melnotro.Sdk.DxpAppServer.VaultInfo vaultInfo = vaultClient.GetVaultInfo();

            // Needs the exact text "DBLibSyncSupport=True"; Contains compares with case, so
            // "=true" is rejected.
            if (!vaultInfo.Parameters.Contains("DBLibSyncSupport=True"))
            {
                var errorMessage = string.Format(LocalizedStrings.Synchronization_Error_ComponentSyncFeatureIsNotSupported, serverInfo.Address);
                log.Fatal(errorMessage);
                throw new SynchronizationException(errorMessage);
            }

            // Either feature is enough. This method does not enforce the cloud versus on-premises
            // split that the names suggest.
            const string featureAllowedOnCloudAndOnPrem = "Melnotro_AFS_PLM_Integration_Library";
            const string featureAllowedOnlyOnPrem = "Melnotro_AFS_CompSync_Client";
            if (!(loginResult.UserInfo.Features.Contains(featureAllowedOnCloudAndOnPrem) ||
                  loginResult.UserInfo.Features.Contains(featureAllowedOnlyOnPrem)))
            {
                var errorMessage = string.Format(LocalizedStrings.Synchronization_Error_ComponentSyncFeatureIsNotAllowed, serverInfo.Address);
                log.Fatal(errorMessage);
                throw new SynchronizationException(errorMessage);
            }

            // A missing parameter leaves its flag false; this does not cause an error.
            bool isKeepLifecycleStateSupported = vaultInfo.Parameters.Contains("PLMCSVKeepLifecycleStateSupport=True");
            bool isPartChoicesSyncSupported = vaultInfo.Parameters.Contains("PLMCSVImportPartChoiceSupport=True");
            return new ComponentSyncServerClient(sessionId, serviceDiscovery, serverInfo.IsCloud, isKeepLifecycleStateSupported, isPartChoicesSyncSupported);
        }        
    }
}
