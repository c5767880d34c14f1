/*
 * Project connection states returned by IUserConnectionsProvider.GetState, each pinned to an
 * explicit integer from 0 to 7.
 */
namespace Melnotro.Comments.Contracts
{
    public enum ConnectionState
    {
        NoLoggedIn = 0,
        NoWorkspace = 1,
        NotConnectionToWorkspace = 2,
        Connected = 3,
        LocalProject = 4,
        NoProjectSelected = 5,
        OfflineMode = 6,
        AccessDenied = 7
    }
}
