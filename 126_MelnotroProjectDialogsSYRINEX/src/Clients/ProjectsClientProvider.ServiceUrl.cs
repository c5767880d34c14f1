/*
 * Builds a projects service client for the connected server and sets its session id from the
 * session provider. A new client is created on each call, and null comes back while disconnected.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients;

internal class ProjectsClientProvider : BaseClientProvider<ProjectsClientSM>
{
    public ProjectsClientProvider(ISessionProvider sessionProvider, IActiveConnectionProvider activeConnectionProvider) : base(sessionProvider, activeConnectionProvider)
    {
    }

    public override ProjectsClientSM GetClient()
    {
        if (!ActiveConnectionProvider.IsConnected)
            return default;

        var projectsClient = new ProjectsClientSM(ActiveConnectionProvider.GetProjectServiceUrl());
        projectsClient.SessionID = SessionProvider.GetSession();

        return projectsClient;
    }
}
