/*
 * Workspace connection states, numbered 0 (not logged in) to 4.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.Common;

public enum Melnotro365State
{
    NoLoggedIn = 0,
    NoWorkspace = 1,
    NotConnectionToWorkspace = 2,
    Connected = 3,
    ConnectedAnotherWorkspace = 4
}
