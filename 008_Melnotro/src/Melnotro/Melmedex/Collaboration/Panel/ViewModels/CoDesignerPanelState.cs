/*
 * Enumerates co-designer panel states, covering login, workspace, repository, server support and
 * connection conditions.
 */
namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels;

public enum CoDesignerPanelState
{
    NoLoggedIn,
    UnavailableWorkspace,
    NoWorkspace,
    NotConnectionToWorkspace,
    ServerUnsupportsCollaboration,
    Connected,
    WipSharedProject,
    NoWorkspaceConnections,
    NoRepository
}
