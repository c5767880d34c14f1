/*
 * Builds a vault service client for the connected server with the current session id from the
 * session provider. A new client is created on each call, and null comes back when disconnected.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients;

class VaultClientProvider : BaseClientProvider<VaultClientSM>
{
    public VaultClientProvider(ISessionProvider sessionProvider, IActiveConnectionProvider activeConnectionProvider) : base(sessionProvider, activeConnectionProvider)
    {
    }

    public override VaultClientSM GetClient()
    {
        if (!ActiveConnectionProvider.IsConnected)
            return default;

        var vaultClient = new VaultClientSM(ActiveConnectionProvider.GetVaultServiceUrl());
        vaultClient.SessionID = SessionProvider.GetSession();

        return vaultClient;
    }
}
