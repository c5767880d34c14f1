/*
 * Builds a new ProjectsClient on every GetClient call from the connection's current global session
 * id and version string, so each client picks up the values that apply at that moment.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.ProjectDialogs.SYRINEX.Clients
{
    internal class ProjectsClientProvider
    {
        private readonly IActiveConnectionProvider _connectionProvider;

        public ProjectsClientProvider(IActiveConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public ProjectsClient GetClient()
        {
            return new ProjectsClient(_connectionProvider.GlobalSessionId, _connectionProvider.GetSYRINEXVersionString());
        }
    }
}
