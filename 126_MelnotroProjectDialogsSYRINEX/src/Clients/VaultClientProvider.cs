/*
 * Creates a new vault client on each request, configured from the active connection.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using System;
using System.Threading;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients
{
    internal class VaultClientProvider
    {
        private readonly IActiveConnectionProvider _connectionProvider;

        public VaultClientProvider(IActiveConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public VaultClientSM GetClient()
        {
            VaultClientSM vaultClient;
            VaultClientRest vaultClientRest = new VaultClientRest(_connectionProvider.GlobalSessionId, _connectionProvider.GetSYRINEXVersionString());

            // On the UI thread the REST client is returned as is. From any other thread it is
            // wrapped in VaultClientLight together with the UI thread, so it matters which thread
            // calls GetClient.
            if (ReferenceEquals(Thread.CurrentThread, _connectionProvider.UIThread))
            {
                vaultClient = vaultClientRest;
            }
            else
            {
                vaultClient = new VaultClientLight(vaultClientRest, _connectionProvider.UIThread);
            }

            // Only design-server connections get these settings: a 30-second timeout, at most 2
            // connections per endpoint, Nagle off and keep-alive on. Other connections keep the
            // client defaults.
            if (_connectionProvider.IsDesignServerAddress)
            {
                vaultClient.Timeout = new TimeSpan(0, 0, 0, 30, 0);
                vaultClient.ServicePointProperties = PropertyCollection.Create(
                    new IndividualProperty<int>(ServicePointProperty.MaxConnectionsPerEndPoint, 2),
                    new IndividualProperty<bool>(ServicePointProperty.UseNagleAlgorithm, false),
                    new IndividualProperty<bool>(ServicePointProperty.KeepAlive, true));
            }

            return vaultClient;
        }
    }
}
