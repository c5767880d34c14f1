/*
 * Points the shared IDS client construction at the workspace server's IDS service. It takes the
 * session id from the session provider instead of the connection's global session.
 */
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients;

internal class IdsClientWorkspaceProvider : IdsClientProvider
{
    public IdsClientWorkspaceProvider(ISessionProvider sessionProvider, IActiveConnectionProvider activeConnectionProvider) : base(sessionProvider, activeConnectionProvider)
    {
    }

    protected override string GetIdsServiceUrl()
    {
        return ActiveConnectionProvider.GetIdsServiceUrl();
    }

    protected override string GetSession()
    {
        return SessionProvider.GetSession();
    }
}
