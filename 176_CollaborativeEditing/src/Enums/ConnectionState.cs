/*
 * Lists the connection situations of the panel, from signed-out to connected.
 */
namespace CollaborativeEditing.Enums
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
