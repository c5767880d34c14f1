/*
 * Names the states IRepository.GetConnectionState returns for a project; NoLoggedIn comes first,
 * so it is the zero default.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum ConnectionState
    {
        NoLoggedIn,
        NoWorkspace,
        NotConnectionToWorkspace,
        Connected,
        LocalProject,
        NoProjectSelected
    }
}
