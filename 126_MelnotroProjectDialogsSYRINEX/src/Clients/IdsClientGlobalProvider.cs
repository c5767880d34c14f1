/*
 * Points the shared IDS client construction at the global IDS service. It uses the global service
 * URL and the connection's global session id rather than the workspace session.
 */
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients;

internal class IdsClientGlobalProvider : IdsClientProvider
{
    public IdsClientGlobalProvider(ISessionProvider sessionProvider, IActiveConnectionProvider activeConnectionProvider) : base(sessionProvider, activeConnectionProvider)
    {
    }

    protected override string GetIdsServiceUrl()
    {
        return ActiveConnectionProvider.GetGlobalIdsServiceUrl();
    }

    protected override string GetSession()
    {
        return ActiveConnectionProvider.GlobalSessionId;
    }
}
